/*
 * Holds shared static readonly values: cooking and burning times, player-state codes, customer and
 * order timings, PlayerPrefs key strings and identifier strings named for purchases.
 */
using UnityEngine;

public class GameConstants
{
		/// <summary>
		/// Each cooking time pairs with a longer burnt time: 5 against 15 for grill, frying and
		/// noodles.
		/// </summary>
		public static readonly float grillCookingTime = 5;
		public static readonly float grillBurntTime = 15;
		public static readonly float fryingCookingTime = 5;
		public static readonly float fryingBurntTime = 15;

		public static readonly float boiNoodlesTime = 5;
		public static readonly float noodlesBurntTime = 15;
		public static readonly float preparingMixtureTime = 5;
		public static readonly float juicerTime = 5;

		public static readonly float sauceAnimationTime = 1.0f;
		public static readonly string stateOfPlayer = "State";

		/// <summary>
		/// The sixteen codes 0 to 15 are each distinct, covering idle, turn and move states with
		/// none, one or two dishes.
		/// </summary>
		public static readonly int IdleFront = 0;
		public static readonly int IdleBack = 1;
		public static readonly int turnLeft = 2;
		public static readonly int turnRight = 3;
		public static readonly int turnBack = 4;
		public static readonly int forward = 5;
		public static readonly int forwardWith1Dish = 6;
		public static readonly int forwardWith2Dish = 7;
		public static readonly int leftWith1Dish = 8;
		public static readonly int rightWith1Dish = 9;
		public static readonly int rightWith2Dish = 10;
		public static readonly int BackWith1Dish = 11;
		public static readonly int BackWith2Dish = 12;
		public static readonly int leftWith2Dish = 13;
		public static readonly int IdleFrontWith1Dish = 14;
		public static readonly int IdleFrontWith2Dish = 15;

		public static readonly int ZERO = 0;
		public static readonly int ONE = 1;

		public static readonly float thinkingTimeOfCustomer = 2.0f;
		public static readonly float orderBoxAnimationTime = 1.0f;

		public static readonly string soundStatus = "SoundStatus";
		public static readonly string musicStatus = "MusicStatus";
		/// <summary>
		/// totalCoins and totalScore both map to the key TotalScore, so either name reads and
		/// writes the same stored value.
		/// </summary>
		public static readonly string totalCoins = "TotalScore";
		public static readonly string totalScore = "TotalScore";
	
		public static readonly float timeForUpdateThings = 2.0f;
		/// <summary>
		/// LevelNumber is a prefix that GameComplete joins with a level number, as in levelNumber4;
		/// levelStar is used the same way.
		/// </summary>
		public static readonly string LevelNumber = "levelNumber";
		public static readonly string selectedLevelNumber = "SelectedLevelNumber";
		public static readonly string selectedLevelTime = "SelectedLevelTime";
		public static readonly string selectedLevelTargetCustomers = "SelectedLevelTargetCustomers";
		public static readonly string selectedLevelTotalCustomers = "SelectedLevelTotalCustomers";
		public static readonly string levelStar = "LevelStars";
		public static readonly string numberForGiveDataToGP = "NumberForGiveDataToGP";
	    /// <summary>
	    /// GameComplete sets shouldLevelScreenActive to 1 after Replay or Next and to 0 after Home,
	    /// before scene 0 loads.
	    /// </summary>
	    public static readonly string shouldLevelScreenActive = "ShouldLevelScreenActive";
		/// <summary>
		/// scrolValueConstant receives the next level number when Next is pressed.
		/// </summary>
		public static readonly string scrolValueConstant = "ScrolBarConstant";


		
		/// <summary>
		/// Identifier strings named for the unlock-everything, coin-pack and remove-ads options;
		/// isUnlockAll and isRemoveAds below are separate key names.
		/// </summary>
		public static readonly string unlockEverything = "com.melrovik.highschool.crazy.cooking.chef.unlockeveryting";
		public static readonly string buySmallPack = "com.melrovik.highschool.crazy.cooking.chef.buysmallpack";
		public static readonly string buyMediumPack = "com.melrovik.highschool.crazy.cooking.chef.buymediumpack";
		public static readonly string buyLargePack = "com.melrovik.highschool.crazy.cooking.chef.buylargepack";
		public static readonly string removeAds = "com.melrovik.highschool.crazy.cooking.chef.removeads";
		public static readonly string isUnlockAll = "isUnlockAll";
		public static readonly string isRemoveAds = "isRemoveAds";
		

}
