/*
 * Each test drives a race through Play, whose Race or Start call resets the engine, the saves and
 * the static game state, then taps through the menu into a running race. The test then scripts
 * taps, tilts, drags and frame counts. It checks MainScript and UI statics, the saved PlayerPrefs
 * keys and the GUI styles drawn in the last frame. Most tests first meet the Daoju/wudi pickup at
 * height 2 before traffic is met, and tests that need a crash wait until the car's private wudi
 * flag clears. Since all of this state is static, tests run one at a time.
 */
using UnityEngine;
using Xunit;

// The race start, driving, traffic, pickups, item buttons, crashes and the HUD.
public class RaceTests
{
	[Fact]
	public void RaceStartsWithTheChosenCarColourAndSpeedsThenTheTipsAndTheCountdown()
	{
		// The saves own car 2 and set c3 before the menu reads them, so the two garage taps can
		// select that car and the race shows texture car2_1.
		Play.Start(() => { PlayerPrefs.SetInt("car2", 1); PlayerPrefs.SetInt("c3", 1); });
		Play.Lines("frames 2", Play.MapMode, "tap 420 340", "tap 420 340", Play.Go, Play.Map0, "frames 1");
		Transform model = MainScript.mYcar.FindChild("2(Clone)");
		Assert.Equal("car2_1", model.GetChild(0).renderer.material.mainTexture.name);
		// The expected speeds are whole fractions of a base speed of 50: a maximum of 75 (1.5
		// times), a top of 100 (twice) and a minimum of 50 - 50/3, about 33.33.
		Assert.Equal(new[] { 50, 75, 100, 50 - 50 / 3f }, new[] { MainScript._moveSpeedMin, MainScript._moveSpeedMax, MainScript._moveSpeedMaxMax, MainScript._moveSpeedMinMin });
		Assert.NotNull(Play.Drawn("tip0"));
		// Four taps page through the tips, and the game then enters G_Read with the r0 countdown
		// drawn before G_START at full time scale.
		Play.Lines(Play.Anywhere, Play.Anywhere, Play.Anywhere, Play.Anywhere, "frames 2");
		Assert.Equal(MainScript.G_Read, MainScript.GameStart);
		Assert.NotNull(Play.Drawn("r0"));
		Play.Until(() => MainScript.GameStart == MainScript.G_START);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TiltSteersDragSpeedsUpReleaseCruisesTheZoneBrakesAndTheWallCrashes()
	{
		Play.Race();
		Play.Meet("Daoju/wudi", 2);
		Play.Lines("tilt 0.2", "frames 9");
		// Nine frames at tilt 0.2 move the car from x 0 to about -0.857, so a positive tilt steers
		// toward negative x.
		Assert.Equal(-0.857f, MainScript.mYcar.position.x, 2);
		Play.Lines("tilt -0.2", "frames 9", "tilt 0", "down 240 400", "move 250 380", "frames 50");
		// A drag upward from the press point accelerates, and after 50 frames the speed is between
		// 42 and 60.
		Assert.InRange(MainScript._moveSpeed, 42, 60);
		Play.Lines("up 250 380", "frames 100");
		// A hundred frames after the release the speed has settled on exactly 40.
		Assert.Equal(40, MainScript._moveSpeed);
		Play.Lines("down 40 650", "move 45 640");
		// Pressing the lower-left zone brakes at once to 40 - 40/3, about 26.667.
		Assert.Equal(40 - 40 / 3f, MainScript._moveSpeed, 3);
		Play.Lines("up 45 640", "tilt -1", "frames 20");
		// A full tilt for 20 frames runs into the wall, which sets is_des.
		Assert.True(MainScript.is_des);
	}

	[Fact]
	public void AcceleratingStopsAtOneAndAHalfTimesTheBaseSpeedAndNitroAtTwice()
	{
		// Endless mode, so the car's distance wins no map.
		Play.Race(mode: 1, saves: () => { PlayerPrefs.SetInt("car7", 1); UI.CarID = 7; });
		Play.Meet("Daoju/wudi", 2);
		Play.Lines("down 240 400", "move 250 380", "frames 600");
		Assert.InRange(MainScript._moveSpeed, 120, 120.2f);
		Play.Meet("Daoju/DanQi", 2);
		// One pickup fills the but1 bar to about 57.5 wide without raising the speed, and a second
		// doubles it to about 114 to 115, which starts the nitro.
		Assert.Equal(57.5f, Play.Drawn("but1").rect.width, 1);
		Assert.InRange(MainScript._moveSpeed, 120, 120.2f);
		Play.Meet("Daoju/DanQi", 2);
		Assert.InRange(Play.Drawn("but1").rect.width, 114, 115);
		Play.Lines("frames 100");
		Assert.InRange(MainScript._moveSpeed, 160, 160.5f);
		Assert.NotNull(Play.Drawn("huoyan1") ?? Play.Drawn("huoyan2") ?? Play.Drawn("huoyan3"));
		// The bar drains to zero width, and 20 frames later the speed has fallen below the nitro
		// top.
		Play.Until(() => Play.Drawn("but1").rect.width == 0, 600);
		Play.Lines("frames 20");
		Assert.True(MainScript._moveSpeed < 160);
	}

	[Fact]
	public void TheBrakeHoldsTwoSecondsOfChargeThenLetsGoForTheRestOfTheLife()
	{
		Play.Race();
		Play.Meet("Daoju/wudi", 2);
		Play.Lines("down 40 650", "move 45 640", "frames 49");
		// After 49 frames of holding the brake, the shache2 bar group is 90 wide.
		Assert.Equal(90, Play.Drawn("shache2").group.width, 0);
		Play.Lines("frames 60");
		// Once the charge is spent the speed is back to 40 and shache0 is no longer drawn, so a
		// new press leaves the speed at 40 or above.
		Assert.Equal(40, MainScript._moveSpeed);
		Assert.Null(Play.Drawn("shache0"));
		Play.Lines("up 45 640", "down 40 650", "move 45 640");
		Assert.True(MainScript._moveSpeed >= 40);
	}

	[Fact]
	public void TrafficDrivesChasesIsPushedAsideSpinsOrFliesAndIsCountedWhenPassed()
	{
		Play.Race(saves: () => { PlayerPrefs.SetInt("hdjingdeng", 1); PlayerPrefs.SetInt("hddaodan", 1); });
		Play.Meet("Daoju/wudi", 2);
		Play.Lines("frames 200");
		// Within 200 frames traffic spawns under EnemyCar with a model whose name is in
		// ObjName.carName.
		Assert.Contains(GameObject.Find("EnemyCar").transform.GetChild(0).name, ObjName.carName);

		int passed = MainScript.AllOvertake;
		GameObject passing = Play.Place("Ecar/car01", 4, -40);
		// A bus placed 5 behind a car in the same lane has moved to x below 4 after 20 frames,
		// while the passed car is destroyed and raises AllOvertake, which is saved under
		// Allovertake.
		GameObject chasing = Play.Place("Ecar/bus01", 4, -45);
		Play.Lines("frames 20");
		Assert.True(chasing.transform.position.x < 4);
		Play.Until(() => !passing);
		Assert.True(MainScript.AllOvertake > passed);
		Assert.Equal(MainScript.AllOvertake, PlayerPrefs.GetInt("Allovertake"));

		GameObject aside = Play.Place("Ecar/car01", 1, -30);
		// Using the laser sets lights and pushes a car at x 1 past 1.5.
		Play.Lines(Play.Laser, "frames 10");
		Assert.True(MainScript.lights);
		Assert.True(aside.transform.position.x > 1.5f);

		GameObject hit = Play.Meet("Ecar/car02");
		// While the wudi pickup is active, a car met head-on goes to EnemyStart 2 and is_des stays
		// false.
		Assert.Equal(2, hit.GetComponent<Enemy>().EnemyStart);
		Assert.False(MainScript.is_des);
		GameObject shot = Play.Place("Ecar/car03", 4, -40);
		Play.Lines(Play.Missile);
		// A fired missile puts the target into EnemyStart 1, and 10 frames later it is above
		// height 1.
		Play.Until(() => shot.GetComponent<Enemy>().EnemyStart == 1, 60);
		Play.Lines("frames 10");
		Assert.True(shot.transform.position.y > 1);

		// A car that the player crashed into is put away by the lost life and handed out again by the pool.
		Play.Until(() => !Play.Private<bool>(Play.Car, "wudi"));
		// The pool's private EnemyManager hands out car02 on the player's position, which crashes.
		// The lost life deactivates that car within 200 frames, and reactivating it shows
		// EnemyStart reset to 0.
		GameObject crashed = Play.Private<MemberManager>(Play.Car, "EnemyManager").AddMember("car02", "EnemyCar", MainScript.mYcar.position);
		Play.Until(() => !crashed.active, 200);
		crashed.SetActiveRecursively(true);
		Assert.Equal(0, crashed.GetComponent<Enemy>().EnemyStart);
	}

	[Fact]
	public void PickupsGiveCoinsMagnetShieldNitroAndMissilesObstaclesSlowOrCrash()
	{
		Play.Race();
		Play.Meet("Daoju/jinbi", 1.5f);
		// A coin gives either 5 or 10 gold, and the total is saved under gold.
		Assert.Contains(UI.Gold, new[] { 5, 10 });
		Assert.Equal(UI.Gold, PlayerPrefs.GetInt("gold"));

		Play.Meet("Daoju/citie", 2);
		Assert.True(MainScript.Magnet);
		GameObject coin = Play.Place("Daoju/jinbi", 4, -44, 1.5f);
		int gold = UI.Gold;
		// A coin placed 4 to the side is still collected within 100 frames while Magnet is set.
		Play.Until(() => UI.Gold > gold, 100);

		Play.Meet("Daoju/wudi", 2);
		Assert.True(GameObject.Find("baohu"));
		Play.Meet("Ecar/car01");
		Assert.False(MainScript.is_des);

		int missiles = MainScript.hddaodan;
		Play.Meet("Daoju/daodan", 2);
		// A Daoju/daodan pickup adds one missile and saves the new count under hddaodan.
		Assert.Equal(missiles + 1, MainScript.hddaodan);
		Assert.Equal(MainScript.hddaodan, PlayerPrefs.GetInt("hddaodan"));

		Play.Meet("Daoju/DanQi", 2);
		Assert.Equal(57.5f, Play.Drawn("but1").rect.width, 1);

		Play.Lines("frames 50");
		float speed = MainScript._moveSpeed;
		Play.Meet("Daoju/jinggai");
		// Meeting Daoju/jinggai while cruising leaves the speed unchanged to three decimals.
		Assert.Equal(speed, MainScript._moveSpeed, 3);
		// Slow ground costs 20 of the speed while accelerating; cruising snaps back to the base speed.
		Play.Until(() => !Play.Private<bool>(Play.Car, "wudi"));
		Play.Lines("down 240 400", "move 250 380", "frames 10");
		speed = MainScript._moveSpeed;
		Play.Meet("Daoju/jinggai");
		// Example: if the speed is 48 while accelerating, meeting Daoju/jinggai leaves between 28
		// and 28.1.
		Assert.InRange(MainScript._moveSpeed, speed - 20, speed - 19.9f);
		Play.Meet("Daoju/shumu");
		// Meeting Daoju/shumu without the wudi flag crashes the car.
		Assert.True(MainScript.is_des);
	}

	[Fact]
	public void EndlessModeSpawnsMixedObstaclesWithMagnetsOftenerFurtherOnMapModeThoseOfTheMap()
	{
		MainScript car = Play.Race(mode: 1);
		Play.Meet("Daoju/wudi", 2);
		// In Endless mode an obstacle from the mixed list appears under Attk within 800 frames,
		// and the citie icon is active.
		Play.Until(() => GameObject.Find("Attk"), 800);
		Assert.Contains(GameObject.Find("Attk").transform.GetChild(0).name, new[] { "jinggai", "shumu", "tiesiwang", "you", "mulan", "shadui", "huokeng" });
		Assert.True(GameObject.Find("IconAll").transform.FindChild("citie").gameObject.active);
		var distance = typeof(MainScript).GetField("gamedistAll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		// Setting the private gamedistAll to 12000 raises the private nandu to 2 within one frame.
		distance.SetValue(car, 12000f);
		Play.Lines("frames 1");
		Assert.Equal(2, Play.Private<int>(car, "nandu"));

		Play.Race(saves: () => UI.map_id = 1);
		// Tapping Map0 leaves map_id at 0 even though the saves set it to 1.
		Assert.Equal(0, UI.map_id);
		Play.Start(() => LoadData.SetTeaching());
		Play.Lines("frames 2", Play.MapMode, Play.Go, "tap 350 180");
		Play.Until(() => MainScript.GameStart == MainScript.G_START);
		Play.Meet("Daoju/wudi", 2);
		Play.Lines("frames 600");
		// On map 1, reached by tapping 350 180, every obstacle placed in 600 frames is either
		// jinggai or shumu.
		foreach (Transform obstacle in GameObject.Find("Attk").transform)
			Assert.Contains(obstacle.name, new[] { "jinggai", "shumu" });
	}

	[Fact]
	public void ItemButtonsFireOrLeadToTheBuyPromptAndTheShop()
	{
		Play.Race(saves: () => PlayerPrefs.SetInt("hddaodan", 1));
		// Firing with one missile in stock empties the stock, saves 0 and spawns miss(Clone),
		// which blows up a car placed at z -55 within 50 frames.
		Play.Lines(Play.Missile, "frames 1");
		Assert.Equal(0, MainScript.hddaodan);
		Assert.Equal(0, PlayerPrefs.GetInt("hddaodan"));
		Assert.True(GameObject.Find("miss(Clone)"));
		Play.Place("Ecar/car01", 0, -55);
		Play.Until(() => GameObject.Find("baozha(Clone)"), 50);

		Play.Lines(Play.Laser, "frames 1");
		// With no laser stock the button pauses the race at time scale 0 behind the war1 prompt,
		// and Yes opens the shop with gola_bool_id 1.
		Assert.Equal(MainScript.G_STOP, MainScript.GameStart);
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Drawn("war1"));
		Play.Lines(Play.Yes, "frames 1");
		Assert.Equal(MainScript.G_SHOP, MainScript.GameStart);
		Assert.Equal(1, UI.gola_bool_id);
		Assert.NotNull(Play.Drawn("shop_jingdeng_on"));
	}

	[Fact]
	public void EndlessShieldAndNitroButtonsUseStockOrAskBilling()
	{
		Play.Race(mode: 1, saves: () => { PlayerPrefs.SetInt("baohu", 1); PlayerPrefs.SetInt("danqin", 1); });
		// One shield and one nitro in stock are both used and saved as 0, spawning baohu and
		// liuguang and raising the speed above 41.
		Play.Lines(Play.Shield, Play.Nitro, "frames 50");
		Assert.Equal(0, MainScript.baohuduNo);
		Assert.Equal(0, MainScript.danqiNo);
		Assert.Equal(0, PlayerPrefs.GetInt("baohu") + PlayerPrefs.GetInt("danqin"));
		Assert.True(GameObject.Find("baohu"));
		Assert.True(GameObject.Find("liuguang"));
		Assert.True(MainScript._moveSpeed > 41);
		Play.Until(() => Play.Drawn("but1").rect.width == 0, 600);
		// With no nitro stock a failed billing answer adds nothing, while a successful one gives
		// 2.
		Play.Lines(Play.Nitro, "frames 1");
		Assert.Equal(0, MainScript.danqiNo);
		AndroidActivity.answer = "SuccessCallBack";
		Play.Lines(Play.Nitro);
		Assert.Equal(2, MainScript.danqiNo);
	}

	[Fact]
	public void ACrashSpinsForASecondSavesTheHighScoreAndCostsALife()
	{
		Play.Race();
		Play.Lines("frames 100");
		Play.Meet("Ecar/car01");
		Assert.True(MainScript.is_des);
		Play.Lines("frames 10");
		// Ten frames after a crash the car is turned away from yaw 0 at speed 0, and the high
		// score has been saved under topScore.
		Assert.NotEqual(0, MainScript.mYcar.eulerAngles.y);
		Assert.Equal(0, MainScript._moveSpeed);
		Assert.True(MainScript.HigScore > 0);
		Assert.Equal(MainScript.HigScore, PlayerPrefs.GetInt("topScore"));
		Play.Until(() => !MainScript.is_des);
		// When is_des clears, one of the three lives is gone and the car is back at (0, 0, -60).
		Assert.Equal(2, MainScript.LifeNo);
		Assert.Equal(new Vector3(0, 0, -60), MainScript.mYcar.position);
	}

	[Fact]
	public void TheLastLifeComesBackInMapModeUntilTheFirstWinOffer()
	{
		// With t9 saved as 0, crashing on the last life in map mode keeps LifeNo at 1 and the race
		// running.
		Play.Race(saves: () => PlayerPrefs.SetInt("t9", 0));
		MainScript.LifeNo = 1;
		Play.Meet("Ecar/car01");
		Play.Until(() => !MainScript.is_des);
		Assert.Equal(1, MainScript.LifeNo);
		Assert.Equal(MainScript.G_START, MainScript.GameStart);
	}

	[Fact]
	public void OutOfLivesTheReviveOfferGoesToBillingPaidRevivesUnpaidGoesBackToTheMenu()
	{
		Play.Race(mode: 1);
		AndroidActivity.answer = "SuccessCallBack";
		MainScript.LifeNo = 1;
		Play.Meet("Ecar/car01");
		Play.Until(() => !MainScript.is_des);
		Play.Lines("frames 1");
		// A paid revive in Endless mode restores three lives and the race.
		Assert.Equal(3, MainScript.LifeNo);
		Assert.Equal(MainScript.G_START, MainScript.GameStart);

		AndroidActivity.answer = "FailCallBack";
		MainScript.LifeNo = 1;
		Play.Meet("Ecar/car01");
		Play.Until(() => GameObject.Find("MenuList"));
		// An unpaid revive goes back to the menu, sets Shiwan and saves it under shiwan, and
		// leaves time scale at 1.
		Assert.Equal(1, UI.Shiwan);
		Assert.Equal(1, PlayerPrefs.GetInt("shiwan"));
		Assert.Equal(0, UI.MenuStar);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheHudShowsScoreTimeDistanceCoinsLivesSpeedAndItems()
	{
		Play.Race(saves: () => { PlayerPrefs.SetInt("hdjingdeng", 4); PlayerPrefs.SetInt("hddaodan", 1); });
		Play.Meet("Daoju/jinbi", 1.5f);
		Assert.True(Play.Drawn("addgold0") != null || Play.Drawn("addgold1") != null);
		Play.Lines("frames 50");
		int coins = UI.Gold;
		// The digits drawn at 385,145 show the coin count. The number at 380,30 equals the one at
		// 385,85 plus two per coin, so 5 coins add 10.
		Assert.Equal(coins, Play.Number("385,145"));
		Assert.Equal(Play.Number("385,85") + 2 * coins, Play.Number("380,30"));
		Assert.Equal(1, Play.Number("47,87"));
		Assert.Equal(MainScript.LifeNo, GUI.drawn.FindAll(b => b.style == "life").Count);
		// The speed text is the speed scaled so that 120 reads 300. Example: a speed of 40 gives
		// 40 / 120 × 300 = 100.
		Assert.Equal(((int)(MainScript._moveSpeed / 120 * 300)).ToString(), Play.Drawn("sudu").text);
		// The item counts seeded in the saves, 4 lasers and 1 missile, are shown in iocn3 and
		// iocn2.
		Assert.Equal("4", Play.Drawn("iocn3").text);
		Assert.Equal("1", Play.Drawn("iocn2").text);
	}
}
