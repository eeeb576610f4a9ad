/*
 * Defines the saved record of which achievements the player has earned: one boolean flag per
 * achievement, grouped by category under a single root object. Every class is marked Serializable,
 * so Unity can serialize the nested tree as a single value. Nothing in this file sets or reads the
 * flags; they hold only state and no logic.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AchievementsList
{
	public MatchAchievementsList Match;
	public TilesAchievementsList Tiles;
	public PowerUseAchievementsList PowerUse;
	public SpecialSwapAchievementsList SpecialSwap;
	public FacebookAchievementsList Facebook;
	public TwitterAchievementsList Twitter;
	public AdsAchievementsList Ads;
	public IAPAchievementsList IAP;
	/// <summary>
	/// This flag sits directly on the root rather than inside any category group.
	/// </summary>
	public bool NoRotatingAround;
}

[System.Serializable]
public class MatchAchievementsList
{
	/// <summary>
	/// The match flags step through tiers (first, one thousand, ten thousand, a hundred thousand),
	/// and each kind of special has its own first, hundred and thousand steps.
	/// </summary>
	public bool FirstMatch;
	public bool OneKMatches;
	public bool TenKMatches;
	public bool HundredKMatches;
	public bool FirstHorizontalSpecial;
	public bool HundredHorizontalSpecials;
	public bool ThousandHorizontalSpecials;
	public bool FirstVerticalSpecial;
	public bool HundredVerticalSpecials;
	public bool ThousandVerticalSpecials;
	public bool FirstExplosiveSpecial;
	public bool HundredExplosiveSpecials;
	public bool ThousandExplosiveSpecials;
	public bool FirstMatch5Special;
	public bool HundredMatch5Specials;
	public bool ThousandMatch5Specials;
}

[System.Serializable]
public class TilesAchievementsList
{
	/// <summary>
	/// Tile flags rise by count up to GotAllTiles, which marks the full set.
	/// </summary>
	public bool GotTenTiles;
	public bool GotHundredTiles;
	public bool Got2HundredTiles;
	public bool Got3HundredTiles;
	public bool GotAllTiles;
}

[System.Serializable]
public class PowerUseAchievementsList
{
	public bool FirstPower;
	public bool TenthPower;
	public bool HundredthPower;
	public bool ThousandthPower;
}

[System.Serializable]
public class SpecialSwapAchievementsList
{
	/// <summary>
	/// The cactus pair flags have only single and ten-times tiers, while cross, wide and boom swaps
	/// go up to a hundred.
	/// </summary>
	public bool SwappedCross;
	public bool Swapped10Crosses;
	public bool Swapped100Crosses;
	public bool SwappedWide;
	public bool Swapped10Wides;
	public bool Swapped100Wides;
	public bool SwappedBoom;
	public bool Swapped10Booms;
	public bool Swapped100Booms;
	public bool SwappedWithCactus;
	public bool SwappedWithCactus10Times;
	public bool SwappedWithCactus100Times;
	public bool SwappedCactusAndHorizontal;
	public bool SwappedCactusAndHorizontal10Times;
	public bool SwappedCactusAndVertical;
	public bool SwappedCactusAndVertical10Times;
	public bool SwappedCactusAndExplosive;
	public bool SwappedCactusAndExplosive10Times;
	public bool SwappedCactiTogether;
	public bool SwappedCactiTogether10Times;
}

[System.Serializable]
public class FacebookAchievementsList
{
	public bool Facebooked;
	public bool LikedIt;
	public bool SharedIt;
	public bool SharedItBig;
	public bool SharedItAllOver;
	public bool SnapShot;
	public bool Album;
	public bool Photographer;
}

[System.Serializable]
public class TwitterAchievementsList
{
	public bool Followed;
}

[System.Serializable]
public class AdsAchievementsList
{
	public bool FirstTimeWatcher;
	public bool Supporter;
	public bool Backer;
	public bool Patron;
}

[System.Serializable]
public class IAPAchievementsList
{
	public bool Guest;
	public bool VIP;
	public bool VVIP;
}
