/*
 * Checks the menu scenes, main menu 0, vehicle selection 1 and level selection 2, by calling their
 * button handlers and reading active objects, saved values and the loaded scene number. Each click
 * that loads a scene is followed by Engine.Frame before Application.loadedLevel is read.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	MainMenuScipt Menu ()
	{
		return Get<MainMenuScipt> ("MainMenu");
	}

	vehicleSelection Vehicles ()
	{
		return Get<vehicleSelection> ("VehicleSelection");
	}

	[Fact]
	public void SplashShowsOnTheFirstMenuLoadOnlyAndHidesAfterFourSeconds ()
	{
		// The base constructor resets the static splash flag, so the first load shows the splash
		// until about 4 seconds (up at 3.9, gone at 4.1); the second load shows none.
		Engine.Load (0);
		Assert.True (Obj ("Splash").activeSelf);
		Engine.Run (3.9f);
		Assert.True (Obj ("Splash").activeSelf);
		Engine.Run (0.2f);
		Assert.False (Obj ("Splash").activeSelf);
		Engine.Load (0);
		Engine.Run (0.1f);
		Assert.False (Obj ("Splash").activeSelf);
	}

	[Fact]
	public void PlayOpensTheVehicleSelection ()
	{
		Engine.Load (0);
		Menu ().PlayClicked (Obj ("PlayButton"));
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Obj ("VehicleSelection"));
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenTheStorePages ()
	{
		Engine.Load (0);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		// Each page opening writes one OpenURL line to standard output, restored in finally; the
		// two lines must come in button order.
		Console.SetOut (output);
		try {
			Menu ().MoreApps (Obj ("MoreAppsButton"));
			Menu ().feedBack (Obj ("FeedbackButton"));
		} finally {
			Console.SetOut (console);
		}
		Assert.Equal (new[] { "OpenURL https://play.google.com/store/apps/developer?id=Example+Developer", "OpenURL market://details?id=com.example.drivingapp" },
			output.ToString ().Trim ().Split (Environment.NewLine));
	}

	[Fact]
	public void ExitDialogShowsNoHidesItAndYesQuits ()
	{
		Engine.Load (0);
		Menu ().Exit_Show ();
		Assert.True (Obj ("ExitPopup").activeSelf);
		Menu ().Exit_NO ();
		Assert.False (Obj ("ExitPopup").activeSelf);
		Assert.False (Application.quitRequested);
		Menu ().Exit_Yes ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void NextAndPrevWrapAndShowTheLockAndPriceOfALockedVehicle ()
	{
		Engine.Load (1);
		Assert.False (Obj ("VehicleLock").activeSelf);
		// Three buses cycle: next gives locked Bus1 at 200, two more wrap to Bus0, prev wraps to
		// Bus2 at 400. The bus on show is saved as vehicle even when locked.
		Vehicles ().NextVehicle (Obj ("NextButton"));
		Assert.True (Obj ("Bus1").activeSelf);
		Assert.False (Obj ("Bus0").activeSelf);
		Assert.True (Obj ("VehicleLock").activeSelf);
		Assert.True (Obj ("BuyButton").activeSelf);
		Assert.Equal ("200", Get<Text> ("Price").text);
		Vehicles ().NextVehicle (Obj ("NextButton"));
		Vehicles ().NextVehicle (Obj ("NextButton"));
		Assert.True (Obj ("Bus0").activeSelf);
		Assert.False (Obj ("VehicleLock").activeSelf);
		Vehicles ().PrevVehicle (Obj ("PrevButton"));
		Assert.True (Obj ("Bus2").activeSelf);
		Assert.Equal ("400", Get<Text> ("Price").text);
		Assert.Equal (2, PlayerPrefs.GetInt ("vehicle"));
	}

	[Fact]
	public void BuyUnlocksWhenCashCoversThePriceElseNothingChanges ()
	{
		// Worked purchase: 500 buys Bus1 for 200, leaving 300 saved and shown; Bus2 at 400 exceeds
		// 300, so nothing changes.
		PlayerPrefs.SetInt ("cash", 500);
		Engine.Load (1);
		Vehicles ().NextVehicle (Obj ("NextButton"));
		Vehicles ().BuyBtn (Obj ("BuyButton"));
		Assert.Equal (300, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("300", Get<Text> ("Cash").text);
		Assert.Equal (1, PlayerPrefs.GetInt ("vehicle1lock"));
		Assert.False (Obj ("VehicleLock").activeSelf);
		Vehicles ().NextVehicle (Obj ("NextButton"));
		Vehicles ().BuyBtn (Obj ("BuyButton"));
		Assert.Equal (300, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("vehicle2lock"));
		Assert.True (Obj ("VehicleLock").activeSelf);
	}

	[Fact]
	public void LockedDialogShowsItsMessageAndOkClosesIt ()
	{
		Engine.Load (1);
		Vehicles ().Locked (Obj ("BuyButton"));
		Assert.True (Obj ("LockedMessage").activeSelf);
		Vehicles ().lockedOKBtn (Obj ("OkButton"));
		Assert.False (Obj ("LockedMessage").activeSelf);
		Assert.False (Get<Image> ("LockedDialog").enabled);
	}

	[Fact]
	public void PlayNeedsAnUnlockedVehicleAndBackReturnsToTheMenu ()
	{
		Engine.Load (1);
		// Play on locked Bus1 stays in scene 1; on unlocked Bus0 it opens scene 2.
		Vehicles ().NextVehicle (Obj ("NextButton"));
		Vehicles ().Play (Obj ("PlayButton"));
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		Vehicles ().PrevVehicle (Obj ("PrevButton"));
		Vehicles ().Play (Obj ("PlayButton"));
		Engine.Frame ();
		Assert.Equal (2, Application.loadedLevel);
		Engine.Load (1);
		Vehicles ().Back (Obj ("BackButton"));
		Engine.Frame ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void UnlockAllUnlocksEveryVehicle ()
	{
		Engine.Load (1);
		Vehicles ().NextVehicle (Obj ("NextButton"));
		// Sets every vehicle lock key and UnLockAll to 1 and clears the overlay on the bus shown.
		Vehicles ().UnLockAllBuses ();
		Assert.False (Obj ("VehicleLock").activeSelf);
		Assert.Equal (new[] { 1, 1, 1, 1 }, new[] { PlayerPrefs.GetInt ("vehicle0lock"), PlayerPrefs.GetInt ("vehicle1lock"), PlayerPrefs.GetInt ("vehicle2lock"), PlayerPrefs.GetInt ("UnLockAll") });
	}

	/// <summary>
	/// Each Lock overlay is active for levels above the unlocked count: 1 with nothing saved, 3
	/// with unlocklevelno 3.
	/// </summary>
	[Theory]
	[InlineData (false, 1)]
	[InlineData (true, 3)]
	public void LockOverlaysCoverTheLevelsPastTheUnlockedOnes (bool played, int open)
	{
		if (played) {
			PlayerPrefs.SetInt ("unlocklevelno", 3);
		}
		Engine.Load (2);
		for (int level = 1; level <= 15; level++) {
			Assert.Equal (level > open, Obj ("Lock" + level).activeSelf);
		}
	}

	[Fact]
	public void ChoosingALevelFillsTheLoadingBarThenOpensTheGame ()
	{
		Engine.Load (2);
		// The level is saved and loading shown at once; the bar is part-filled at 2 seconds and
		// scene 3 loaded by 4.
		Get<LevelSelectionScript> ("LevelSelection").LevelSelect (4);
		Assert.Equal (4, PlayerPrefs.GetInt ("levelno"));
		Assert.True (Obj ("Loading").activeSelf);
		Engine.Run (2);
		Assert.InRange (Get<Image> ("LoadingBar").fillAmount, 0.5f, 0.99f);
		Engine.Run (2);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void BackLockClickAndLockDialogOk ()
	{
		Engine.Load (2);
		LevelSelectionScript levels = Get<LevelSelectionScript> ("LevelSelection");
		levels.LockClicked ();
		Assert.Equal (1, Get<SoundManager> ("SoundManager").source1.oneShots);
		// Activated by hand so its OK can be seen to hide it; the lock tap alone only plays one
		// click.
		Obj ("LockDialog").SetActive (true);
		levels.LockDialogeOkBtn (Obj ("OkButton"));
		Assert.False (Obj ("LockDialog").activeSelf);
		levels.BackClicked (Obj ("BackButton"));
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
	}
}
