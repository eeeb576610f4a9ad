/*
 * A five-minute time-limit mode that sets its duration before the base class enables, saves a new
 * best cleared-cube count, and on Amazon builds posts that count to a GameCircle leaderboard.
 */
using UnityEngine;

public class FiveMinutesMode : TimeLimitMode {
	
	private const float MODE_DURATION = 300f; // 5 minutes

	public static FiveMinutesMode Instance;
	
	void Awake () {
		Instance = this;
	}
	
	void Start () {
	}

	protected override void OnEnable() {
		// Assigned before base.OnEnable runs, so that call finds the duration already set.
		this.duration = MODE_DURATION;
		base.OnEnable();
	}

	protected override void CheckAndRecordRecord() {
		// Strict comparison, so a tie with the stored record is not saved or flagged as new.
		if (MetaGameSystem.Instance.Records.RecordFiveMinutesModeClearedCubes < Game.Instance.NumClearedCubes) {
			Game.Instance.RecordRecordFiveMinutesModeClearedCubes();
			Game.Instance.NewRecordScoreAchieved = true;
		}
	}

	protected override void SubmitClearedCubesToCloud() {
		if (App.Instance.AndroidPlatform == App.androidPlatform.Amazon) { // is Kindle
			SA_AmazonGameCircleManager.instance.SubmitLeaderBoardProgress(
					"RoseistryClearedCubes5Minutes",
					Game.Instance.NumClearedCubes) ;
		}
	}
	
}
