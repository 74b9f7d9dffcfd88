/*
 * Plays short races end to end and checks achievements, the win reward and stars, the pause, the
 * end screen and the shop. Each test starts a race with Play.Race, optionally seeding PlayerPrefs
 * through its saves callback. It then advances with Play.Until or Play.Lines. Finally it asserts
 * on MainScript's game state, the static fields of UI, PlayerPrefs and the boxes GUI recorded for
 * the latest frame. OnShortMap changes the shared map tables UI.maplevesdate and UI.startime for
 * one test and restores them even when that test fails.
 */
using System;
using UnityEngine;
using Xunit;

// Achievements, the win, the pause, the end screen and the shop.
public class EndTests
{
	/// <summary>Map 0 shortened to 100 metres with the given par times, put back afterwards.</summary>
	static void OnShortMap(int par0, int par1, Action test)
	{
		// The copies are taken before anything changes. The finally block then puts both tables
		// back. Array.Copy is used for the two-dimensional table because Array.CopyTo accepts only
		// a one-dimensional source.
		int[] distance = (int[])UI.maplevesdate.Clone();
		int[,] par = (int[,])UI.startime.Clone();
		UI.maplevesdate[0] = 100;
		UI.startime[0, 0] = par0;
		UI.startime[0, 1] = par1;
		try { test(); }
		finally { distance.CopyTo(UI.maplevesdate, 0); Array.Copy(par, UI.startime, par.Length); }
	}

	[Fact]
	public void AchievementsSaveProgressShowTheBannerThenSaveTheDoneFlag()
	{
		// alds seeded at 499 means the first metre driven pushes the total past 500. Allovertake 7
		// is expected to reappear as the progress saved under Ach14.
		Play.Race(saves: () => { PlayerPrefs.SetInt("alds", 499); PlayerPrefs.SetInt("Allovertake", 7); });
		Play.Until(() => Play.Drawn("Aching") != null, 200);
		Assert.NotNull(Play.Drawn("chenghao0"));
		Assert.Equal(7, PlayerPrefs.GetInt("Ach14"));
		Assert.Equal(0, PlayerPrefs.GetInt("ach1"));
		// The done flag ach1 is still 0 while the banner shows. It is saved only once Ach_data[0]
		// becomes 1.
		Play.Until(() => MainScript.Ach_data[0] == 1, 400);
		Assert.Equal(1, PlayerPrefs.GetInt("ach1"));
		Play.Lines("frames 150");
		Assert.Null(Play.Drawn("Aching"));
		// Ach1 ends between 500 and the total distance, and alds ends at least as high as Ach1.
		Assert.InRange(PlayerPrefs.GetInt("Ach1"), 500, (int)MainScript.AllDist);
		Assert.InRange(PlayerPrefs.GetInt("alds"), PlayerPrefs.GetInt("Ach1"), (int)MainScript.AllDist);
	}

	[Fact]
	public void WinningPaysTheRewardOnceSavesTheStarsShowsThemThenTheEndScreen()
	{
		OnShortMap(30, 40, () =>
		{
			MainScript car = Play.Race();
			Play.Until(() => MainScript.GameStart == MainScript.G_WIN);
			// The gold reward is the race's own GainGold, plus 100 for the win, plus 300 for three
			// new stars. With pars of 30 and 40 on the 100-metre map, both pars are beaten, as the
			// saved mp0 of 3 shows.
			Assert.Equal(Play.Private<int>(car, "GainGold") + 100 + 300, UI.Gold);
			Assert.Equal(UI.Gold, PlayerPrefs.GetInt("gold"));
			Assert.Equal(3, PlayerPrefs.GetInt("mp0"));
			Assert.Equal(Play.Private<int>(car, "scoreadd"), PlayerPrefs.GetInt("topScore"));
			Play.Lines("frames 1");
			Assert.NotNull(Play.Drawn("lihua"));
			// Waits until all three xing1 boxes are drawn in the same frame.
			Play.Until(() => GUI.drawn.FindAll(b => b.style == "xing1").Count == 3, 300);
			Play.Until(() => MainScript.GameStart == MainScript.G_END, 600);
			Play.Lines("frames 1");
			Assert.NotNull(Play.Drawn("jiesuan"));
			Assert.NotNull(Play.Drawn("chenggong"));
		});
	}

	/// <summary>
	/// Stars are 1 plus the number of par times beaten: 99 is beaten and -1 never is. The bonus is
	/// 100 for each star above the saved best mp0. For example, saved 2 with three stars pays 100.
	/// Saved 3 with two stars earned pays 0, and mapdate keeps the saved 3.
	/// </summary>
	[Theory]
	[InlineData(99, 99, 0, 3, 300)]
	[InlineData(-1, 99, 0, 2, 200)]
	[InlineData(-1, -1, 0, 1, 100)]
	[InlineData(99, 99, 2, 3, 100)]
	[InlineData(-1, 99, 3, 3, 0)]
	[InlineData(-1, -1, 2, 2, 0)]
	public void StarsComeFromTheParTimesAndOnlyLevelsAboveTheBestPay(int par0, int par1, int saved, int stars, int bonus)
	{
		OnShortMap(par0, par1, () =>
		{
			MainScript car = Play.Race(saves: () => PlayerPrefs.SetInt("mp0", saved));
			Play.Until(() => MainScript.GameStart == MainScript.G_WIN);
			Assert.Equal(Play.Private<int>(car, "GainGold") + 100 + bonus, UI.Gold);
			Assert.Equal(stars, UI.mapdate[0]);
		});
	}

	[Fact]
	public void TheFirstWinOffersTheFullVersionThenGoesToTheNextMapsChoice()
	{
		OnShortMap(30, 40, () =>
		{
			// t9 at 0 leads to the full-version offer. After the tap, t9 is 1, Genuine stays 0 and
			// map_id has moved on to 1.
			Play.Race(saves: () => PlayerPrefs.SetInt("t9", 0));
			Play.Until(() => Play.Drawn("ewai") != null, 600);
			// 200 frames after the offer appears, the game still sits in G_WIN until the tap.
			Play.Lines("frames 200");
			Assert.Equal(MainScript.G_WIN, MainScript.GameStart);
			Play.Lines("tap 240 597", "frames 1");
			Assert.True(GameObject.Find("MenuList"));
			Assert.Equal(1, UI.map_id);
			Assert.Equal(1, PlayerPrefs.GetInt("t9"));
			Assert.Equal(0, UI.Genuine);
		});
	}

	[Fact]
	public void StopOrBackPausesContinueResumesTheShopAndTheMenuOpen()
	{
		Play.Race();
		// Stop sets timeScale to 0 and Continue restores 1. The back key pauses the same way Stop
		// does.
		Play.Lines(Play.Stop, "frames 1");
		Assert.Equal(MainScript.G_STOP, MainScript.GameStart);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Drawn("zanting"));
		Play.Lines(Play.Continue);
		Assert.Equal(MainScript.G_START, MainScript.GameStart);
		Assert.Equal(1, Time.timeScale);
		Play.Lines("back", "frames 1");
		Assert.Equal(MainScript.G_STOP, MainScript.GameStart);
		Play.Lines(Play.PauseShop, "frames 1");
		Assert.NotNull(Play.Drawn("shangdian"));
		Play.Lines(Play.CloseShop, "frames 1");
		Assert.NotNull(Play.Drawn("zanting"));
		Play.Lines(Play.Continue);
		Assert.Equal(MainScript.G_START, MainScript.GameStart);
		// Leaving for the menu sets MenuStar to 0 and draws moshi0.
		Play.Lines(Play.Stop, Play.ToMenu, "frames 1");
		Assert.True(GameObject.Find("MenuList"));
		Assert.Equal(0, UI.MenuStar);
		Assert.NotNull(Play.Drawn("moshi0"));
	}

	[Fact]
	public void TheEndScreenShowsAchievementsTheShopANewGameAndTheGarage()
	{
		OnShortMap(30, 40, () =>
		{
			Play.Race(saves: () => PlayerPrefs.SetInt("Ach14", 7));
			Play.Until(() => MainScript.GameStart == MainScript.G_END, 800);
			Play.Lines("tap 337 709", "frames 1");
			Assert.Equal(MainScript.G_ACH, MainScript.GameStart);
			// The Ach14 value of 7 seeded before the race is shown as the text 7/100 in a jindu
			// box.
			Assert.Contains(GUI.drawn, b => b.style == "jindu" && b.text == "7/100");
			Assert.NotNull(Play.Drawn("chenghao24"));
			Play.Lines("back", "tap 146 709", "frames 1");
			Assert.NotNull(Play.Drawn("shangdian"));
			Play.Lines(Play.CloseShop, "frames 1");
			Assert.NotNull(Play.Drawn("jiesuan"));
			// A new game passes through G_Read back to G_WIN. The first frame of that second win
			// draws lihua at x -60.
			Play.Lines("tap 337 622");
			Assert.Equal(MainScript.G_Read, MainScript.GameStart);
			Play.Until(() => MainScript.GameStart == MainScript.G_WIN, 800);
			Play.Lines("frames 1");
			Assert.Equal(-60f, Play.Drawn("lihua")?.rect.x);
			Play.Until(() => MainScript.GameStart == MainScript.G_END, 800);
			Play.Lines("tap 146 622", "frames 1");
			Assert.True(GameObject.Find("MenuList"));
			Assert.NotNull(Play.Drawn("kaishi"));
		});
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void NextGoesToTheMapChoiceOrInTheFullVersionStraightIntoTheNextMap(int genuine)
	{
		OnShortMap(30, 40, () =>
		{
			// With Genuine 1, Next goes straight into map 1 with GAMEPLAY_ING at 1. With Genuine
			// 0, it draws m2 instead. In both cases map_id becomes 1.
			Play.Race(saves: () => PlayerPrefs.SetInt("Genuine", genuine));
			Play.Until(() => MainScript.GameStart == MainScript.G_END, 800);
			Play.Lines("tap 242 748", "frames 2");
			Assert.Equal(1, UI.map_id);
			if (genuine == 1)
				Assert.Equal(1, UI.GAMEPLAY_ING);
			else
				Assert.NotNull(Play.Drawn("m2"));
		});
	}

	[Fact]
	public void TheShopSellsLaserAndMissileForGoldPacksThroughBillingAndCloses()
	{
		// Starting from 450 gold, the laser takes 200 and leaves 250. The next three taps change
		// nothing. Once billing answers SuccessCallBack, the gold pack adds 5000.
		Play.Race(saves: () => PlayerPrefs.SetInt("gold", 450));
		Play.Lines(Play.Stop, Play.PauseShop, Play.ShopLaser);
		Assert.Equal(1, MainScript.hdjingdeng);
		Assert.Equal(250, PlayerPrefs.GetInt("gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("hdjingdeng"));
		Play.Lines("tap 350 240", "tap 130 380", "tap 240 510");
		Assert.Equal(0, MainScript.hddaodan);
		Assert.Equal(0, MainScript.baohuduNo);
		Assert.Equal(250, UI.Gold);
		AndroidActivity.answer = "SuccessCallBack";
		Play.Lines("tap 70 650");
		Assert.Equal(5250, UI.Gold);
		Play.Lines(Play.CloseShop, "frames 1");
		Assert.Equal(MainScript.G_STOP, MainScript.GameStart);
		Assert.NotNull(Play.Drawn("zanting"));
	}
}
