/*
 * Keeps one boolean flag per achievement in the Achievements object, mirrored as 0/1 integers in
 * PlayerPrefs. On the Amazon platform it also reports achievements to the AGS achievements client.
 * Awake publishes the component through a static field. Start then hooks logging handlers onto the
 * AGS events and runs LoadAchievements to copy every stored integer into its flag. Only after that
 * does it start LaunchAchievementsCoroutines, which reads the loaded flags and starts a timed
 * check coroutine for each one still false. CheckFollowedAchievement is the one path shown that
 * turns a flag true, writes it back to PlayerPrefs and reports it to AGS, so the string keys and
 * the flags are the state every method shares.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Start reads App.Instance.AndroidPlatform, so App.Instance must already refer to an object when
/// Start runs; otherwise Start throws a NullReferenceException before any flag is loaded or any
/// check coroutine begins.
/// </summary>
public class AchievementsSystem : MonoBehaviour
{
	/// <summary>
	/// Stays null until the first Awake runs, so other scripts should read it from Start or later,
	/// not from their own Awake, whose order against this one depends on script execution order. If
	/// a second AchievementsSystem wakes, it silently replaces the first one here.
	/// </summary>
	public static AchievementsSystem Instance;

	/// <summary>
	/// Upper bound, in seconds, of each random gap in LaunchAchievementsCoroutines. There are
	/// sixteen gaps, so the launch phase lasts at most 16 × 0.05 = 0.8 s of scaled game time, plus
	/// rounding up to frame boundaries.
	/// </summary>
	private const float COROUTINE_LAUNCH_INTERVAL = 0.05f;
	/// <summary>
	/// Each constant is a PlayerPrefs key, and the matching Load method reads it back. Changing a
	/// value after release means the next load finds no key under the new name, writes 0 and shows
	/// that achievement as not earned, whatever the player had stored under the old name.
	/// </summary>
	private const string FIRST_MATCH = "FirstMatch";
	private const string ONE_K_MATCHES = "OneKMatches";
	private const string TEN_K_MATCHES = "TenKMatches";
	private const string HUNDRED_K_MATCHES = "HundredKMatches";
	private const string FIRST_HORIZONTAL_SPECIAL = "FirstHorizontalSpecial";
	private const string HUNDRED_HORIZONTAL_SPECIALS = "HundredHorizontalSpecials";
	private const string THOUSAND_HORIZONTAL_SPECIALS = "ThousandHorizontalSpecials";
	private const string FIRST_VERTICAL_SPECIAL = "FirstVerticalSpecial";
	private const string HUNDRED_VERTICAL_SPECIALS = "HundredVerticalSpecials";
	private const string THOUSAND_VERTICAL_SPECIALS = "ThousandVerticalSpecials";
	private const string FIRST_EXPLOSIVE_SPECIAL = "FirstExplosiveSpecial";
	private const string HUNDRED_EXPLOSIVE_SPECIALS = "HundredExplosiveSpecials";
	private const string THOUSAND_EXPLOSIVE_SPECIALS = "ThousandExplosiveSpecials";
	private const string FIRST_MATCH5_SPECIAL = "FirstMatch5Special";
	private const string HUNDRED_MATCH5_SPECIALS = "HundredMatch5Specials";
	private const string THOUSAND_MATCH5_SPECIALS = "ThousandMatch5Specials";
	private const string GOT_TEN_TILES = "GotTenTiles";
	private const string GOT_HUNDRED_TILES = "GotHundredTiles";
	private const string GOT_2_HUNDRED_TILES = "Got2HundredTiles";
	private const string GOT_3_HUNDRED_TILES = "Got3HundredTiles";
	private const string GOT_ALL_TILES = "GotAllTiles";
	private const string FIRST_POWER = "FirstPower";
	private const string TENTH_POWER = "TenthPower";
	private const string HUNDREDTH_POWER = "HundredthPower";
	private const string THOUSANDTH_POWER = "ThousandthPower";
	private const string SWAPPED_CROSS = "SwappedCross";
	private const string SWAPPED_10_CROSSES = "Swapped10Crosses";
	private const string SWAPPED_100_CROSSES = "Swapped100Crosses";
	private const string SWAPPED_WIDE = "SwappedWide";
	private const string SWAPPED_10_WIDES = "Swapped10Wides";
	private const string SWAPPED_100_WIDES = "Swapped100Wides";
	private const string SWAPPED_BOOM = "SwappedBoom";
	private const string SWAPPED_10_BOOMS = "Swapped10Booms";
	private const string SWAPPED_100_BOOMS = "Swapped100Booms";
	private const string SWAPPED_WITH_CACTUS = "SwappedWithCactus";
	private const string SWAPPED_WITH_CACTUS_10_TIMES = "SwappedWithCactus10Times";
	private const string SWAPPED_WITH_CACTUS_100_TIMES = "SwappedWithCactus100Times";
	private const string SWAPPED_CACTUS_AND_HORIZONTAL = "SwappedCactusAndHorizontal";
	private const string SWAPPED_CACTUS_AND_HORIZONTAL_10_TIMES = "SwappedCactusAndHorizontal10Times";
	private const string SWAPPED_CACTUS_AND_VERTICAL = "SwappedCactusAndVertical";
	private const string SWAPPED_CACTUS_AND_VERTICAL_10_TIMES = "SwappedCactusAndVertical10Times";
	private const string SWAPPED_CACTUS_AND_EXPLOSIVE = "SwappedCactusAndExplosive";
	private const string SWAPPED_CACTUS_AND_EXPLOSIVE_10_TIMES = "SwappedCactusAndExplosive10Times";
	private const string SWAPPED_CACTI_TOGETHER = "SwappedCactiTogether";
	private const string SWAPPED_CACTI_TOGETHER_10_TIMES = "SwappedCactiTogether10Times";
	private const string FACEBOOKED = "Facebooked";
	private const string LIKED_IT = "LikedIt";
	private const string SHARED_IT = "SharedIt";
	private const string SHARED_IT_BIG = "SharedItBig";
	private const string SHARED_IT_ALL_OVER = "SharedItAllOver";
	private const string SNAP_SHOT = "SnapShot";
	private const string ALBUM = "Album";
	private const string PHOTOGRAPHER = "Photographer";
	/// <summary>
	/// Besides being a PlayerPrefs key, this string is passed as the achievement id to
	/// AGSAchievementsClient.UpdateAchievementProgress in CheckFollowedAchievement. Its text
	/// therefore has to match both the saved key and the id known to the AGS service.
	/// </summary>
	private const string FOLLOWED = "Followed";
	private const string FIRST_TIME_WATCHER = "FirstTimeWatcher";
	private const string SUPPORTER = "Supporter";
	private const string BACKER = "Backer";
	private const string PATRON = "Patron";
	private const string GUEST = "Guest";
	private const string VIP = "VIP";
	private const string VVIP = "VVIP";

	/// <summary>
	/// Holds the flags grouped by category, for example Match, Tiles, SpecialSwap and IAP. The Load
	/// methods write it, and LaunchAchievementsCoroutines and the Check methods read it. It must
	/// reference an object before Start, because every Load method dereferences it.
	/// </summary>
	public AchievementsList Achievements;

	//Initializes singleton
	void Awake()
	{
		// Unity calls every Awake in a scene before any Start. Other components' Start methods can
		// therefore rely on Instance pointing here, even though this component's own flags are
		// only loaded in its Start.
		Instance = this;
	}


	// Use this for initialization
	void Start () 
	{
		// The handlers are only attached on the Amazon platform. That is also the only platform on
		// which CheckFollowedAchievement calls the AGS client, so the handlers exist whenever an
		// AGS result can arrive from this class.
		if (App.Instance.AndroidPlatform == App.androidPlatform.Amazon) 
		{
			// The AGS events are static, so these delegates are attached to the class-wide event,
			// not to this instance. If Start ran for two instances, each result would be logged
			// twice.
			AGSAchievementsClient.UpdateAchievementSucceededEvent += amazonUpdateAchievementSucceeded;
			AGSAchievementsClient.UpdateAchievementFailedEvent += amazonUpdateAchievementFailed;
		}
		// Must run before the coroutine below. StartCoroutine runs a coroutine synchronously up to
		// its first yield, so the FirstMatch flag is tested inside that call, in this same frame.
		// If the order were swapped, the flags would still hold whatever Achievements contained
		// before loading.
		LoadAchievements ();
		// The string form of StartCoroutine finds the method by name at runtime. Renaming
		// LaunchAchievementsCoroutines without updating this string compiles, but only produces a
		// runtime error. The string form also allows StopCoroutine with the same name.
		StartCoroutine ("LaunchAchievementsCoroutines");
	}

	//Debug AGS progress
	private void amazonUpdateAchievementSucceeded (string achievementId) 
	{
		// Called by the AGS client with the achievement id once an UpdateAchievementProgress
		// request succeeds. It only logs and changes no flag or PlayerPrefs value.
		Debug.Log ("Achievement " + achievementId + " updated.");
	}

	//Debug AGS progress
	private void amazonUpdateAchievementFailed (string achievementId, string error)
	{
		// Called with the id and an error text when a request fails. It only logs, so a flag that
		// CheckFollowedAchievement already set and saved before the request stays true, and
		// nothing here resends the request.
		Debug.Log ("Achievement " + achievementId + " not updated. " + error);
	}

	//Loads all achievements
	private void LoadAchievements()
	{
		// Every category method touches only its own keys and flags, so the order of these calls
		// does not affect the result. All of them run synchronously in the frame of Start.
		LoadMatchAchievements ();
		LoadTileAchievements ();
		LoadPowerUseAchievements ();
		LoadSpecialSwapAchievements ();
		LoadFacebookAchievements ();
		LoadTwitterAchievements ();
		LoadAdsAchievements ();
		LoadIAPAchievements ();
	}

	//Loads Match Achievements
	private void LoadMatchAchievements()
	{
		// Each block follows the same rule. A missing key is first created with 0, so later reads
		// and writes find it. Then GetInt maps 0 to false and any other integer to true. For
		// example, a stored 1 gives true, a stored 0 or an absent key gives false, and a stored 7
		// also gives true.
		if (!PlayerPrefs.HasKey (FIRST_MATCH)) 
		{
			// PlayerPrefs.SetInt changes the preferences in memory; Unity writes them to disk on
			// PlayerPrefs.Save or when the application quits normally.
			PlayerPrefs.SetInt (FIRST_MATCH, 0);
		}
		if (PlayerPrefs.GetInt (FIRST_MATCH) == 0) 
		{
			Achievements.Match.FirstMatch = false;
		}
		else 
		{
			Achievements.Match.FirstMatch = true;
		}

		// Tiers are loaded independently and never checked against each other. A stored 1 for
		// OneKMatches next to a stored 0 for FirstMatch loads as true and false exactly as stored.
		if (!PlayerPrefs.HasKey (ONE_K_MATCHES)) 
		{
			PlayerPrefs.SetInt (ONE_K_MATCHES, 0);
		}
		if (PlayerPrefs.GetInt (ONE_K_MATCHES) == 0) 
		{
			Achievements.Match.OneKMatches = false;
		}
		else 
		{
			Achievements.Match.OneKMatches = true;
		}

		if (!PlayerPrefs.HasKey (TEN_K_MATCHES)) 
		{
			PlayerPrefs.SetInt (TEN_K_MATCHES, 0);
		}
		if (PlayerPrefs.GetInt (TEN_K_MATCHES) == 0) 
		{
			Achievements.Match.TenKMatches = false;
		}
		else 
		{
			Achievements.Match.TenKMatches = true;
		}

		if (!PlayerPrefs.HasKey (HUNDRED_K_MATCHES)) 
		{
			PlayerPrefs.SetInt (HUNDRED_K_MATCHES, 0);
		}
		if (PlayerPrefs.GetInt (HUNDRED_K_MATCHES) == 0) 
		{
			Achievements.Match.HundredKMatches = false;
		}
		else 
		{
			Achievements.Match.HundredKMatches = true;
		}

		// The horizontal, vertical, explosive and match-5 specials each use three tiers (first,
		// hundred, thousand), following the same create-if-missing, nonzero-means-true rule as the
		// match count tiers above.
		if (!PlayerPrefs.HasKey (FIRST_HORIZONTAL_SPECIAL)) 
		{
			PlayerPrefs.SetInt (FIRST_HORIZONTAL_SPECIAL, 0);
		}
		if (PlayerPrefs.GetInt (FIRST_HORIZONTAL_SPECIAL) == 0) 
		{
			Achievements.Match.FirstHorizontalSpecial = false;
		}
		else 
		{
			Achievements.Match.FirstHorizontalSpecial = true;
		}
	
		if (!PlayerPrefs.HasKey (HUNDRED_HORIZONTAL_SPECIALS)) 
		{
			PlayerPrefs.SetInt (HUNDRED_HORIZONTAL_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (HUNDRED_HORIZONTAL_SPECIALS) == 0) 
		{
			Achievements.Match.HundredHorizontalSpecials = false;
		}
		else 
		{
			Achievements.Match.HundredHorizontalSpecials = true;
		}

		if (!PlayerPrefs.HasKey (THOUSAND_HORIZONTAL_SPECIALS)) 
		{
			PlayerPrefs.SetInt (THOUSAND_HORIZONTAL_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (THOUSAND_HORIZONTAL_SPECIALS) == 0) 
		{
			Achievements.Match.ThousandHorizontalSpecials = false;
		}
		else 
		{
			Achievements.Match.ThousandHorizontalSpecials = true;
		}

		if (!PlayerPrefs.HasKey (FIRST_VERTICAL_SPECIAL)) 
		{
			PlayerPrefs.SetInt (FIRST_VERTICAL_SPECIAL, 0);
		}
		if (PlayerPrefs.GetInt (FIRST_VERTICAL_SPECIAL) == 0) 
		{
			Achievements.Match.FirstVerticalSpecial = false;
		}
		else 
		{
			Achievements.Match.FirstVerticalSpecial = true;
		}

		if (!PlayerPrefs.HasKey (HUNDRED_VERTICAL_SPECIALS)) 
		{
			PlayerPrefs.SetInt (HUNDRED_VERTICAL_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (HUNDRED_VERTICAL_SPECIALS) == 0) 
		{
			Achievements.Match.HundredVerticalSpecials = false;
		}
		else 
		{
			Achievements.Match.HundredVerticalSpecials = true;
		}

		if (!PlayerPrefs.HasKey (THOUSAND_VERTICAL_SPECIALS)) 
		{
			PlayerPrefs.SetInt (THOUSAND_VERTICAL_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (THOUSAND_VERTICAL_SPECIALS) == 0) 
		{
			Achievements.Match.ThousandVerticalSpecials = false;
		}
		else 
		{
			Achievements.Match.ThousandVerticalSpecials = true;
		}

		if (!PlayerPrefs.HasKey (FIRST_EXPLOSIVE_SPECIAL)) 
		{
			PlayerPrefs.SetInt (FIRST_EXPLOSIVE_SPECIAL, 0);
		}
		if (PlayerPrefs.GetInt (FIRST_EXPLOSIVE_SPECIAL) == 0) 
		{
			Achievements.Match.FirstExplosiveSpecial = false;
		}
		else 
		{
			Achievements.Match.FirstExplosiveSpecial = true;
		}

		if (!PlayerPrefs.HasKey (HUNDRED_EXPLOSIVE_SPECIALS)) 
		{
			PlayerPrefs.SetInt (HUNDRED_EXPLOSIVE_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (HUNDRED_EXPLOSIVE_SPECIALS) == 0) 
		{
			Achievements.Match.HundredExplosiveSpecials = false;
		}
		else 
		{
			Achievements.Match.HundredExplosiveSpecials = true;
		}

		if (!PlayerPrefs.HasKey (THOUSAND_EXPLOSIVE_SPECIALS)) 
		{
			PlayerPrefs.SetInt (THOUSAND_EXPLOSIVE_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (THOUSAND_EXPLOSIVE_SPECIALS) == 0) 
		{
			Achievements.Match.ThousandExplosiveSpecials = false;
		}
		else 
		{
			Achievements.Match.ThousandExplosiveSpecials = true;
		}

		// The match-5 tiers close the sixteen Match flags. Those sixteen are the flags
		// LaunchAchievementsCoroutines tests one by one.
		if (!PlayerPrefs.HasKey (FIRST_MATCH5_SPECIAL)) 
		{
			PlayerPrefs.SetInt (FIRST_MATCH5_SPECIAL, 0);
		}
		if (PlayerPrefs.GetInt (FIRST_MATCH5_SPECIAL) == 0) 
		{
			Achievements.Match.FirstMatch5Special = false;
		}
		else 
		{
			Achievements.Match.FirstMatch5Special = true;
		}

		if (!PlayerPrefs.HasKey (HUNDRED_MATCH5_SPECIALS)) 
		{
			PlayerPrefs.SetInt (HUNDRED_MATCH5_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (HUNDRED_MATCH5_SPECIALS) == 0) 
		{
			Achievements.Match.HundredMatch5Specials = false;
		}
		else 
		{
			Achievements.Match.HundredMatch5Specials = true;
		}

		if (!PlayerPrefs.HasKey (THOUSAND_MATCH5_SPECIALS)) 
		{
			PlayerPrefs.SetInt (THOUSAND_MATCH5_SPECIALS, 0);
		}
		if (PlayerPrefs.GetInt (THOUSAND_MATCH5_SPECIALS) == 0) 
		{
			Achievements.Match.ThousandMatch5Specials = false;
		}
		else 
		{
			Achievements.Match.ThousandMatch5Specials = true;
		}
	}

	//Loads tile achievements
	private void LoadTileAchievements()
	{
		// Five tile flags, read later by the public CheckTileAchievements. Only the flags are
		// restored here; no tile count is stored under these keys.
		if (!PlayerPrefs.HasKey (GOT_TEN_TILES)) 
		{
			PlayerPrefs.SetInt (GOT_TEN_TILES, 0);
		}
		if (PlayerPrefs.GetInt (GOT_TEN_TILES) == 0) 
		{
			Achievements.Tiles.GotTenTiles = false;
		}
		else 
		{
			Achievements.Tiles.GotTenTiles = true;
		}

		if (!PlayerPrefs.HasKey (GOT_HUNDRED_TILES)) 
		{
			PlayerPrefs.SetInt (GOT_HUNDRED_TILES, 0);
		}
		if (PlayerPrefs.GetInt (GOT_HUNDRED_TILES) == 0) 
		{
			Achievements.Tiles.GotHundredTiles = false;
		}
		else 
		{
			Achievements.Tiles.GotHundredTiles = true;
		}

		if (!PlayerPrefs.HasKey (GOT_2_HUNDRED_TILES)) 
		{
			PlayerPrefs.SetInt (GOT_2_HUNDRED_TILES, 0);
		}
		if (PlayerPrefs.GetInt (GOT_2_HUNDRED_TILES) == 0) 
		{
			Achievements.Tiles.Got2HundredTiles = false;
		}
		else 
		{
			Achievements.Tiles.Got2HundredTiles = true;
		}

		if (!PlayerPrefs.HasKey (GOT_3_HUNDRED_TILES)) 
		{
			PlayerPrefs.SetInt (GOT_3_HUNDRED_TILES, 0);
		}
		if (PlayerPrefs.GetInt (GOT_3_HUNDRED_TILES) == 0) 
		{
			Achievements.Tiles.Got3HundredTiles = false;
		}
		else 
		{
			Achievements.Tiles.Got3HundredTiles = true;
		}

		if (!PlayerPrefs.HasKey (GOT_ALL_TILES)) 
		{
			PlayerPrefs.SetInt (GOT_ALL_TILES, 0);
		}
		if (PlayerPrefs.GetInt (GOT_ALL_TILES) == 0) 
		{
			Achievements.Tiles.GotAllTiles = false;
		}
		else 
		{
			Achievements.Tiles.GotAllTiles = true;
		}
	}

	//Loads power use achievements
	private void LoadPowerUseAchievements()
	{
		// Four power-use tiers, at one, ten, a hundred and a thousand uses, restored with the same
		// nonzero-means-true rule and read by CheckPowerUseAchievements.
		if (!PlayerPrefs.HasKey (FIRST_POWER)) 
		{
			PlayerPrefs.SetInt (FIRST_POWER, 0);
		}
		if (PlayerPrefs.GetInt (FIRST_POWER) == 0) 
		{
			Achievements.PowerUse.FirstPower = false;
		}
		else 
		{
			Achievements.PowerUse.FirstPower = true;
		}

		if (!PlayerPrefs.HasKey (TENTH_POWER)) 
		{
			PlayerPrefs.SetInt (TENTH_POWER, 0);
		}
		if (PlayerPrefs.GetInt (TENTH_POWER) == 0) 
		{
			Achievements.PowerUse.TenthPower = false;
		}
		else 
		{
			Achievements.PowerUse.TenthPower = true;
		}

		if (!PlayerPrefs.HasKey (HUNDREDTH_POWER)) 
		{
			PlayerPrefs.SetInt (HUNDREDTH_POWER, 0);
		}
		if (PlayerPrefs.GetInt (HUNDREDTH_POWER) == 0) 
		{
			Achievements.PowerUse.HundredthPower = false;
		}
		else 
		{
			Achievements.PowerUse.HundredthPower = true;
		}

		if (!PlayerPrefs.HasKey (THOUSANDTH_POWER)) 
		{
			PlayerPrefs.SetInt (THOUSANDTH_POWER, 0);
		}
		if (PlayerPrefs.GetInt (THOUSANDTH_POWER) == 0) 
		{
			Achievements.PowerUse.ThousandthPower = false;
		}
		else 
		{
			Achievements.PowerUse.ThousandthPower = true;
		}
	}

	//Loads special swap achievements
	private void LoadSpecialSwapAchievements()
	{
		// Cross, wide and boom swaps have three tiers each (once, 10, 100). The swaps with a
		// cactus have one to three tiers depending on the partner. Every key is created and read
		// on its own, with no link between tiers.
		if (!PlayerPrefs.HasKey (SWAPPED_CROSS)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CROSS, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CROSS) == 0) 
		{
			Achievements.SpecialSwap.SwappedCross = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCross = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_10_CROSSES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_10_CROSSES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_10_CROSSES) == 0) 
		{
			Achievements.SpecialSwap.Swapped10Crosses = false;
		}
		else 
		{
			Achievements.SpecialSwap.Swapped10Crosses = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_100_CROSSES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_100_CROSSES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_100_CROSSES) == 0) 
		{
			Achievements.SpecialSwap.Swapped100Crosses = false;
		}
		else 
		{
			Achievements.SpecialSwap.Swapped100Crosses = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_WIDE)) 
		{
			PlayerPrefs.SetInt (SWAPPED_WIDE, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_WIDE) == 0) 
		{
			Achievements.SpecialSwap.SwappedWide = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedWide = true;
		}
		if (!PlayerPrefs.HasKey (SWAPPED_10_WIDES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_10_WIDES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_10_WIDES) == 0) 
		{
			Achievements.SpecialSwap.Swapped10Wides = false;
		}
		else 
		{
			Achievements.SpecialSwap.Swapped10Wides = true;
		}
		if (!PlayerPrefs.HasKey (SWAPPED_100_WIDES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_100_WIDES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_100_WIDES) == 0) 
		{
			Achievements.SpecialSwap.Swapped100Wides = false;
		}
		else 
		{
			Achievements.SpecialSwap.Swapped100Wides = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_BOOM)) 
		{
			PlayerPrefs.SetInt (SWAPPED_BOOM, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_BOOM) == 0) 
		{
			Achievements.SpecialSwap.SwappedBoom = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedBoom = true;
		}
		if (!PlayerPrefs.HasKey (SWAPPED_10_BOOMS)) 
		{
			PlayerPrefs.SetInt (SWAPPED_10_BOOMS, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_10_BOOMS) == 0) 
		{
			Achievements.SpecialSwap.Swapped10Booms = false;
		}
		else 
		{
			Achievements.SpecialSwap.Swapped10Booms = true;
		}
		if (!PlayerPrefs.HasKey (SWAPPED_100_BOOMS)) 
		{
			PlayerPrefs.SetInt (SWAPPED_100_BOOMS, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_100_BOOMS) == 0) 
		{
			Achievements.SpecialSwap.Swapped100Booms = false;
		}
		else 
		{
			Achievements.SpecialSwap.Swapped100Booms = true;
		}

		// The cactus group has three tiers for swapping with a cactus, then two tiers each for the
		// horizontal, vertical, explosive and cactus-with-cactus pairings.
		if (!PlayerPrefs.HasKey (SWAPPED_WITH_CACTUS)) 
		{
			PlayerPrefs.SetInt (SWAPPED_WITH_CACTUS, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_WITH_CACTUS) == 0) 
		{
			Achievements.SpecialSwap.SwappedWithCactus = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedWithCactus = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_WITH_CACTUS_10_TIMES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_WITH_CACTUS_10_TIMES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_WITH_CACTUS_10_TIMES) == 0) 
		{
			Achievements.SpecialSwap.SwappedWithCactus10Times = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedWithCactus10Times = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_WITH_CACTUS_100_TIMES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_WITH_CACTUS_100_TIMES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_WITH_CACTUS_100_TIMES) == 0) 
		{
			Achievements.SpecialSwap.SwappedWithCactus100Times = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedWithCactus100Times = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTUS_AND_HORIZONTAL)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTUS_AND_HORIZONTAL, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTUS_AND_HORIZONTAL) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactusAndHorizontal = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactusAndHorizontal = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTUS_AND_HORIZONTAL_10_TIMES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTUS_AND_HORIZONTAL_10_TIMES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTUS_AND_HORIZONTAL_10_TIMES) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactusAndHorizontal10Times = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactusAndHorizontal10Times = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTUS_AND_VERTICAL)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTUS_AND_VERTICAL, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTUS_AND_VERTICAL) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactusAndVertical = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactusAndVertical = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTUS_AND_VERTICAL_10_TIMES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTUS_AND_VERTICAL_10_TIMES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTUS_AND_VERTICAL_10_TIMES) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactusAndVertical10Times = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactusAndVertical10Times = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTUS_AND_EXPLOSIVE)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTUS_AND_EXPLOSIVE, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTUS_AND_EXPLOSIVE) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactusAndExplosive = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactusAndExplosive = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTUS_AND_EXPLOSIVE_10_TIMES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTUS_AND_EXPLOSIVE_10_TIMES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTUS_AND_EXPLOSIVE_10_TIMES) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactusAndExplosive10Times = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactusAndExplosive10Times = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTI_TOGETHER)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTI_TOGETHER, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTI_TOGETHER) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactiTogether = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactiTogether = true;
		}

		if (!PlayerPrefs.HasKey (SWAPPED_CACTI_TOGETHER_10_TIMES)) 
		{
			PlayerPrefs.SetInt (SWAPPED_CACTI_TOGETHER_10_TIMES, 0);
		}
		if (PlayerPrefs.GetInt (SWAPPED_CACTI_TOGETHER_10_TIMES) == 0) 
		{
			Achievements.SpecialSwap.SwappedCactiTogether10Times = false;
		}
		else 
		{
			Achievements.SpecialSwap.SwappedCactiTogether10Times = true;
		}
	}

	//Loads Facebook Achievements
	private void LoadFacebookAchievements()
	{
		// Seven flags in this group. Facebooked is the only one of them that
		// LaunchAchievementsCoroutines considers, as the last check it may start.
		if (!PlayerPrefs.HasKey (FACEBOOKED)) 
		{
			PlayerPrefs.SetInt (FACEBOOKED, 0);
		}
		if (PlayerPrefs.GetInt (FACEBOOKED) == 0) 
		{
			Achievements.Facebook.Facebooked = false;
		}
		else 
		{
			Achievements.Facebook.Facebooked = true;
		}

		if (!PlayerPrefs.HasKey (LIKED_IT)) 
		{
			PlayerPrefs.SetInt (LIKED_IT, 0);
		}
		if (PlayerPrefs.GetInt (LIKED_IT) == 0) 
		{
			Achievements.Facebook.LikedIt = false;
		}
		else 
		{
			Achievements.Facebook.LikedIt = true;
		}

		if (!PlayerPrefs.HasKey (SHARED_IT)) 
		{
			PlayerPrefs.SetInt (SHARED_IT, 0);
		}
		if (PlayerPrefs.GetInt (SHARED_IT) == 0) 
		{
			Achievements.Facebook.SharedIt = false;
		}
		else 
		{
			Achievements.Facebook.SharedIt = true;
		}

		if (!PlayerPrefs.HasKey (SHARED_IT_BIG)) 
		{
			PlayerPrefs.SetInt (SHARED_IT_BIG, 0);
		}
		if (PlayerPrefs.GetInt (SHARED_IT_BIG) == 0) 
		{
			Achievements.Facebook.SharedItBig = false;
		}
		else 
		{
			Achievements.Facebook.SharedItBig = true;
		}

		if (!PlayerPrefs.HasKey (SHARED_IT_ALL_OVER)) 
		{
			PlayerPrefs.SetInt (SHARED_IT_ALL_OVER, 0);
		}
		if (PlayerPrefs.GetInt (SHARED_IT_ALL_OVER) == 0) 
		{
			Achievements.Facebook.SharedItAllOver = false;
		}
		else 
		{
			Achievements.Facebook.SharedItAllOver = true;
		}

		if (!PlayerPrefs.HasKey (SNAP_SHOT)) 
		{
			PlayerPrefs.SetInt (SNAP_SHOT, 0);
		}
		if (PlayerPrefs.GetInt (SNAP_SHOT) == 0) 
		{
			Achievements.Facebook.SnapShot = false;
		}
		else 
		{
			Achievements.Facebook.SnapShot = true;
		}

		if (!PlayerPrefs.HasKey (ALBUM)) 
		{
			PlayerPrefs.SetInt (ALBUM, 0);
		}
		if (PlayerPrefs.GetInt (ALBUM) == 0) 
		{
			Achievements.Facebook.Album = false;
		}
		else 
		{
			Achievements.Facebook.Album = true;
		}

		if (!PlayerPrefs.HasKey (PHOTOGRAPHER)) 
		{
			PlayerPrefs.SetInt (PHOTOGRAPHER, 0);
		}
		if (PlayerPrefs.GetInt (PHOTOGRAPHER) == 0) 
		{
			Achievements.Facebook.Photographer = false;
		}
		else 
		{
			Achievements.Facebook.Photographer = true;
		}
	}

	//Loads Twitter Achievements
	private void LoadTwitterAchievements()
	{
		// The single Twitter flag. It is the one flag that code in this class sets to true after
		// loading, in CheckFollowedAchievement, which also writes 1 back under the same key.
		if (!PlayerPrefs.HasKey (FOLLOWED)) 
		{
			PlayerPrefs.SetInt (FOLLOWED, 0);
		}
		if (PlayerPrefs.GetInt (FOLLOWED) == 0) 
		{
			Achievements.Twitter.Followed = false;
		}
		else 
		{
			Achievements.Twitter.Followed = true;
		}
	}

	//Loads Ads Achievements
	private void LoadAdsAchievements()
	{
		// Backer is read before Supporter here, while the Check method tests Supporter first.
		// Since each block touches only its own key, the order has no effect on the loaded values.
		if (!PlayerPrefs.HasKey (FIRST_TIME_WATCHER)) 
		{
			PlayerPrefs.SetInt (FIRST_TIME_WATCHER, 0);
		}
		if (PlayerPrefs.GetInt (FIRST_TIME_WATCHER) == 0) 
		{
			Achievements.Ads.FirstTimeWatcher = false;
		}
		else 
		{
			Achievements.Ads.FirstTimeWatcher = true;
		}

		if (!PlayerPrefs.HasKey (BACKER)) 
		{
			PlayerPrefs.SetInt (BACKER, 0);
		}
		if (PlayerPrefs.GetInt (BACKER) == 0) 
		{
			Achievements.Ads.Backer = false;
		}
		else 
		{
			Achievements.Ads.Backer = true;
		}

		if (!PlayerPrefs.HasKey (SUPPORTER)) 
		{
			PlayerPrefs.SetInt (SUPPORTER, 0);
		}
		if (PlayerPrefs.GetInt (SUPPORTER) == 0) 
		{
			Achievements.Ads.Supporter = false;
		}
		else 
		{
			Achievements.Ads.Supporter = true;
		}

		if (!PlayerPrefs.HasKey (PATRON)) 
		{
			PlayerPrefs.SetInt (PATRON, 0);
		}
		if (PlayerPrefs.GetInt (PATRON) == 0) 
		{
			Achievements.Ads.Patron = false;
		}
		else 
		{
			Achievements.Ads.Patron = true;
		}
	}

	//Loads IAP Achievements
	private void LoadIAPAchievements()
	{
		// Three purchase tiers, restored like the others and read by CheckIAPAchievements.
		if (!PlayerPrefs.HasKey (GUEST)) 
		{
			PlayerPrefs.SetInt (GUEST, 0);
		}
		if (PlayerPrefs.GetInt (GUEST) == 0) 
		{
			Achievements.IAP.Guest = false;
		}
		else 
		{
			Achievements.IAP.Guest = true;
		}

		if (!PlayerPrefs.HasKey (VIP)) 
		{
			PlayerPrefs.SetInt (VIP, 0);
		}
		if (PlayerPrefs.GetInt (VIP) == 0) 
		{
			Achievements.IAP.VIP = false;
		}
		else 
		{
			Achievements.IAP.VIP = true;
		}

		if (!PlayerPrefs.HasKey (VVIP)) 
		{
			PlayerPrefs.SetInt (VVIP, 0);
		}
		if (PlayerPrefs.GetInt (VVIP) == 0) 
		{
			Achievements.IAP.VVIP = false;
		}
		else 
		{
			Achievements.IAP.VVIP = true;
		}
	}

	//Starts Achievements coroutines
	private IEnumerator LaunchAchievementsCoroutines()
	{
		// Each flag is read at the moment its step runs. A flag that turns true after its step has
		// passed does not stop a coroutine already started, and a flag that turns false later is
		// not revisited.
		if (!Achievements.Match.FirstMatch) 
		{
			StartCoroutine ("CheckFirstMatch");
		}
		// Random.Range with two floats returns a value from 0 to 0.05 inclusive. For example, 0.03
		// waits 30 ms of scaled time, and WaitForSeconds only resumes on a frame boundary, so at
		// 60 frames per second any value up to about 16.7 ms still costs a full frame. The wait
		// runs even when no coroutine was started, and with Time.timeScale at 0 it does not end.
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.OneKMatches) 
		{
			StartCoroutine ("CheckOneKMatches");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.TenKMatches) 
		{
			StartCoroutine ("CheckTenKMatches");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.HundredKMatches) 
		{
			StartCoroutine ("CheckHundredKMatches");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.FirstHorizontalSpecial) 
		{
			StartCoroutine ("CheckFirstHorizontalSpecial");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.HundredHorizontalSpecials) 
		{
			StartCoroutine ("CheckHundredHorizontalSpecials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.ThousandHorizontalSpecials) 
		{
			StartCoroutine ("CheckThousandHorizontalSpecials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.FirstVerticalSpecial) 
		{
			StartCoroutine ("CheckFirstVerticalSpecial");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.HundredVerticalSpecials) 
		{
			StartCoroutine ("CheckHundredVerticalSpecials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.ThousandVerticalSpecials) 
		{
			StartCoroutine ("CheckThousandVerticalSpecials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.FirstExplosiveSpecial) 
		{
			StartCoroutine ("CheckFirstExplosiveSpecial");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.HundredExplosiveSpecials) 
		{
			StartCoroutine ("CheckHundredExplosiveSpecials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.ThousandExplosiveSpecials) 
		{
			StartCoroutine ("CheckThousandExplosiveSpecials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.FirstMatch5Special) 
		{
			StartCoroutine ("CheckFirstMatch5Special");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.HundredMatch5Specials) 
		{
			StartCoroutine ("CheckHundredMatch5Specials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		if (!Achievements.Match.ThousandMatch5Specials) 
		{
			StartCoroutine ("CheckThousandMatch5Specials");
		}
		yield return new WaitForSeconds (UnityEngine.Random.Range (0.0f, COROUTINE_LAUNCH_INTERVAL));

		// Only the sixteen Match flags and this one Facebook flag are launched from here. The
		// tile, power, swap, Twitter, ads and purchase flags are reached only through the public
		// methods further down.
		if (!Achievements.Facebook.Facebooked) 
		{
			StartCoroutine ("CheckFacebookedAchievement");
		}
	}

	/// <summary>
	/// Every Check coroutine from here to CheckThousandMatch5Specials waits exactly one second of
	/// scaled time, logs once and ends, changing no flag or PlayerPrefs value. Because the launches
	/// are spaced in increasing time, their log lines appear in launch order.
	/// </summary>
	private IEnumerator CheckFirstMatch()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("First Match Submitted.");
	}

	private IEnumerator CheckOneKMatches()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("One K Matches Submitted.");
	}

	private IEnumerator CheckTenKMatches()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Ten K Matches Submitted.");
	}

	private IEnumerator CheckHundredKMatches()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Hundred K Matches Submitted.");
	}

	private IEnumerator CheckFirstHorizontalSpecial()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("First Horizontal Special Submitted.");
	}

	private IEnumerator CheckHundredHorizontalSpecials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Hundred Horizontal Specials Submitted.");
	}

	private IEnumerator CheckThousandHorizontalSpecials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Thousand Horizontal Specials Submitted.");
	}

	private IEnumerator CheckFirstVerticalSpecial()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("First Vertical Special Submitted.");
	}

	private IEnumerator CheckHundredVerticalSpecials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Hundred Vertical Specials Submitted.");
	}

	private IEnumerator CheckThousandVerticalSpecials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Thousand Vertical Specials Submitted.");
	}

	private IEnumerator CheckFirstExplosiveSpecial()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("First Explosive Special Submitted.");
	}

	private IEnumerator CheckHundredExplosiveSpecials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Hundred Explosive Specials Submitted.");
	}

	private IEnumerator CheckThousandExplosiveSpecials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Thousand Explosive Specials Submitted.");
	}

	private IEnumerator CheckFirstMatch5Special()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("First Match 5 Special Submitted.");
	}

	private IEnumerator CheckHundredMatch5Specials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Hundred Match 5 Specials Submitted.");
	}

	/// <summary>
	/// This coroutine is the sixteenth launch and starts after fifteen random gaps of at most 0.05
	/// s each, so at most 0.75 s after Start. Its log line therefore appears at most about 1.75 s
	/// after Start, plus frame rounding.
	/// </summary>
	private IEnumerator CheckThousandMatch5Specials()
	{
		yield return new WaitForSeconds (1.0f);
		Debug.Log ("Thousand Match 5 Specials Submitted.");
	}

	public void CheckTileAchievements()
	{
		if (!Achievements.Tiles.GotTenTiles) 
		{
		}

		if (!Achievements.Tiles.GotHundredTiles) 
		{
		}

		if (!Achievements.Tiles.Got2HundredTiles) 
		{
		}

		if (!Achievements.Tiles.Got3HundredTiles) 
		{
		}

		if (!Achievements.Tiles.GotAllTiles) 
		{
		}
	}


	public void CheckPowerUseAchievements()
	{
		if (!Achievements.PowerUse.FirstPower) 
		{
		}

		if (!Achievements.PowerUse.TenthPower) 
		{
		}

		if (!Achievements.PowerUse.HundredthPower) 
		{
		}

		if (!Achievements.PowerUse.ThousandthPower) 
		{
		}
	}

	private IEnumerator CheckFacebookedAchievement()
	{
		yield return 0;
	}

	public void CheckLikedItAchievement()
	{
	}

	public void CheckSharedItAchievements()
	{
	}

	public void CheckScreenShotShareAchievements()
	{
	}

	/// <summary>
	/// Called synchronously by other code. Once the flag is true, later calls do nothing. On other
	/// platforms, or while the AGS service is not ready, the flag and the stored value stay as they
	/// were, so each later call tries again.
	/// </summary>
	public void CheckFollowedAchievement()
	{
		if (!Achievements.Twitter.Followed) 
		{
			// The && short-circuits, so AGSClient.IsServiceReady is only called when the platform
			// is Amazon.
			if (App.Instance.AndroidPlatform == App.androidPlatform.Amazon && AGSClient.IsServiceReady ()) 
			{
				// The in-memory flag and the saved value are both updated before the request is
				// sent. The flag reads true at once, even though the AGS outcome only arrives
				// later through the handlers attached in Start.
				Achievements.Twitter.Followed = true;
				PlayerPrefs.SetInt (FOLLOWED, 1);
				// Reports a progress of 100.0f for the id FOLLOWED. The same string also names the
				// PlayerPrefs key written just above.
				AGSAchievementsClient.UpdateAchievementProgress (FOLLOWED, 100.0f, 0);
			}
			// This log runs on every call that finds the flag false, whether or not the platform
			// branch above ran.
			Debug.Log ("Followed was submitted.");
		}
	}

	public void CheckAdsAchievements()
	{
		if (!Achievements.Ads.FirstTimeWatcher) 
		{
		}

		if (!Achievements.Ads.Supporter) 
		{
		}

		if (!Achievements.Ads.Backer) 
		{
		}

		if (!Achievements.Ads.Patron) 
		{
		}
	}

	public void CheckIAPAchievements()
	{
		if (!Achievements.IAP.Guest) 
		{
		}

		if (!Achievements.IAP.VIP) 
		{
		}

		if (!Achievements.IAP.VVIP) 
		{
		}
	}

	public void SwappedCross()
	{
	}

	public void SwappedWide()
	{
	}

	public void SwappedBoom()
	{
	}

	public void SwappedWithCactus()
	{
	}

	public void SwappedCactusAndHorizontal()
	{
	}

	public void SwappedCactusAndVertical()
	{
	}

	public void SwappedCactusAndExplosive()
	{
	}

	public void SwappedCactiTogether()
	{
	}
}
