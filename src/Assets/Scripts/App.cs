/*
 * Keeps a single App reference in a static field, reads and persists a leaderboard-login
 * preference in PlayerPrefs, and wires up Amazon GameCircle when the build targets Amazon. On
 * Amazon, Start creates a GameObject carrying GameCircleManager and subscribes six result handlers
 * to SA_AmazonGameCircleManager.instance. InitAmazonGameCircle then calls Connect. Each handler
 * only appends its outcome to the on-screen DebugText, and two of them also store the returned
 * achievement or leaderboard list. Connect should be called after Start, because the handlers that
 * receive its results are attached there.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class App : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so other scripts can use it from their Start onward; if several App
	/// objects exist, the last one to wake wins.
	/// </summary>
	public static App Instance;
	public enum androidPlatform
	{
		GooglePlay,
		Amazon
	}
	public enum orientation
	{
		Landscape_Left,
		Portrait
	}
	public androidPlatform AndroidPlatform;
	public orientation Orientation;
	public bool LoginToLeaderboards;
	public Text DebugText;
	List<SA_GCAchievement> achievements;
	List<SA_GCLeaderboard> leaderboards;
	
	private void Awake ()
	{
		Instance = this;
		// On first launch the key is written as 1, so leaderboard login starts out on; after that,
		// any stored value other than 1 reads as off.
		if (!PlayerPrefs.HasKey ("LoginToLeaderboards")) {
			PlayerPrefs.SetInt ("LoginToLeaderboards", 1);
		}
		if (PlayerPrefs.GetInt ("LoginToLeaderboards") == 1) {
			LoginToLeaderboards = true;
		}
		else {
			LoginToLeaderboards = false;
		}
	}

	private void Start ()
	{
		// Handlers are attached only on Amazon, so on GooglePlay no GameCircle result ever reaches
		// this class.
		if (Instance.AndroidPlatform == androidPlatform.Amazon) {
			CreateGameCircleManager ();
			SA_AmazonGameCircleManager.instance.OnInitializeResult += OnInitializeResult;
			SA_AmazonGameCircleManager.instance.OnRequestPlayerDataReceived += OnRequestPlayerDataReceived;
			SA_AmazonGameCircleManager.instance.OnRequestAchievementsReceived += OnRequestAchievementsReceived;
			SA_AmazonGameCircleManager.instance.OnUpdateAchievementReceived += OnUpdateAchievementReceived;
			SA_AmazonGameCircleManager.instance.OnRequestLeaderboardsReceived += OnRequestLeaderboardsReceived;
			SA_AmazonGameCircleManager.instance.OnSubmitLeaderboardReceived += OnSubmitLeaderboardReceived;
		}
	}

	public void InitAmazonGameCircle ()
	{
		// DebugText must be assigned in the scene, because every handler here writes to it as
		// well.
		Instance.DebugText.text += ("Connecting to Amazon Game Circle.\n");
		
		Debug.Log("Connecting to Amazon Game Circle.");
		SA_AmazonGameCircleManager.instance.Connect();
	}

	private void CreateGameCircleManager ()
	{
		// The new object is not kept in any field; it lives on in the scene with its
		// GameCircleManager component.
		GameObject manager = new GameObject();
		manager.AddComponent<GameCircleManager>();
	}

	private void OnInitializeResult (AMN_InitializeResult result)
	{
		// Each handler appends to DebugText and none of them clears it, so the log keeps growing
		// for the whole session.
		if (result.isSuccess) {
			DebugText.text += ("Player Connected.\n");
			DebugText.text += ("Amazon connected.\n");
			Debug.Log("Player Connected. Amazon connected.");
		}
		else {
			DebugText.text += ("Player Disconnected.\n");
			DebugText.text  += ("Amazon disconnected with error " + result.Error + "\n");
			Debug.Log("Player Disconnected. Amazon disconnected with error " + result.Error);
		}
	}

	private void OnRequestPlayerDataReceived (AMN_RequestPlayerDataResult result)
	{
		if (result.isSuccess) {
			SA_AmazonGSPlayer player = result.Player;
	
			DebugText.text  += ("PlayerID:  " + player.PlayerId + "\n");
			DebugText.text  += ("Alias:  " + player.Alias + "\n");
		}
		else {
			DebugText.text  += ("PlayerID: none\n");
			DebugText.text  += ("Alias: none\n");
		}
	}

	private void OnRequestAchievementsReceived (AMN_RequestAchievementsResult result)
	{
		if (result.isSuccess) {
			// A successful result replaces the stored list, while a failure leaves the previous
			// list untouched; the list stays null until the first success.
			achievements = result.AchievementList;
		
			DebugText.text  += ("Printing Achievements list, total items: " + achievements.Count + "\n");
			foreach (SA_GCAchievement achievement in achievements) {
				DebugText.text  += (achievement.Id + "\n");
				DebugText.text  += (achievement.Description + "\n");
				DebugText.text  += (achievement.PointValue + "\n");
				DebugText.text  += (achievement.DateUnlocked + "\n");
			}
	
			DebugText.text  += ("OnRequest Achievements success!\n");
		}
		else {
			DebugText.text  += ("OnRequest Achievements Failed with error " + result.Error + "\n");
		}
	}

	private void OnRequestLeaderboardsReceived (AMN_RequestLeaderboardsResult result)
	{
		if (result.isSuccess) {
			// Same rule as achievements: the list is replaced only on success.
			leaderboards = result.LeaderboardsList;
		
			DebugText.text  += ("Printing Leaderboards list, total items: " + leaderboards.Count + "\n");
			foreach (SA_GCLeaderboard board in leaderboards) {
				DebugText.text  += (board.Id + "\n");
				DebugText.text  += (board.Name + "\n");
				DebugText.text  += (board.DisplayText + "\n");
				DebugText.text  += (board.ImageUrl + "\n");
			}
	
			DebugText.text  += ("OnRequest Leaderboards success!\n");
		}
		else {
			DebugText.text  += ("OnRequest Leaderboards Failed with error " + result.Error + "\n");
		}
	}

	private void OnUpdateAchievementReceived (AMN_UpdateAchievementResult result)
	{
		if (result.isSuccess) {
			DebugText.text  += ("OnUpdate Achievement Completed for id " + result.AchievementID + "\n");
		}
		else {
			// On failure the error text follows the id directly, with no separator between them.
			DebugText.text  += (
				"OnUpdate Achievement Failed for id " + result.AchievementID
				+ result.Error + "\n");
		}
	}

	private void OnSubmitLeaderboardReceived (AMN_SubmitLeaderboardResult result)
	{
		if (result.isSuccess) {
			DebugText.text  += ("OnSubmit Leaderboard Completed for id " + result.LeaderboardID + "\n");
		}
		else {
			DebugText.text  += (
				"OnSubmit Leaderboard Failed for id " + result.LeaderboardID
				+ result.Error + "\n");
		}
	}

	/// <summary>
	/// Flips the flag and writes it to PlayerPrefs at once, so Awake restores the same choice on
	/// the next launch.
	/// </summary>
	public void ToggleLeaderboards ()
	{
		if (LoginToLeaderboards) {
			LoginToLeaderboards = false;
			PlayerPrefs.SetInt ("LoginToLeaderboards", 0);
		}
		else if (!LoginToLeaderboards) {
			LoginToLeaderboards = true;
			PlayerPrefs.SetInt ("LoginToLeaderboards", 1);
		}
	}
	
}
