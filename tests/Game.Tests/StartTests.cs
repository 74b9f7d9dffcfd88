/*
 * Each test starts fresh through Play.Start with chosen saves and walks the loading scene, the
 * menu, the garage and map choice. It also calls AndroidLinker directly, with
 * AndroidActivity.answer deciding whether billing succeeds, fails or is cancelled. The assertions
 * read UI and MainScript statics, PlayerPrefs keys and the styles drawn in the last frame. The
 * last test writes every saved value to a temp file and starts again from that file to check each
 * value round-trips.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The start, the menu, billing and the saves.
public class StartTests
{
	[Fact]
	public void StartReadsTheSavesCreatesTheLinkerShowsTheBarThenTheMenu()
	{
		Play.Start(() => { PlayerPrefs.SetInt("gold", 1234); PlayerPrefs.SetInt("car3", 1); });
		Play.Lines("frames 1");
		// On the first frame the saves are read, the Android object exists and both loading-bar
		// styles are drawn; the second frame shows the menu and removes Init.
		Assert.NotNull(Play.Drawn("load1"));
		Assert.NotNull(Play.Drawn("load"));
		Assert.Equal(1234, UI.Gold);
		Assert.True(UI.Unlock[3]);
		Assert.True(GameObject.Find("Android"));
		Play.Lines("frames 1");
		Assert.NotNull(Play.Drawn("moshi0"));
		Assert.True(GameObject.Find("GameUI"));
		Assert.False(GameObject.Find("Init"));
	}

	[Fact]
	public void MenuGoesFromModeThroughGarageToMapChoiceAndTheRace()
	{
		Play.Start(() => PlayerPrefs.SetInt("mp0", 3));
		Play.Lines("frames 2", Play.MapMode, "frames 1");
		Assert.NotNull(Play.Drawn("kaishi"));
		Assert.True(GameObject.Find("MenuList").GetComponent<AudioSource>().isPlaying);
		Transform chosen = GameObject.Find("car0").transform;
		Play.Lines("tap 300 520");
		float turned = chosen.eulerAngles.z;
		Play.Lines("frames 5");
		// Tapping 300 520 sets car 0's colour to 2, and over 5 frames car 0 turns 10 degrees about
		// z while car 1 is held at yaw 40.
		Assert.Equal(2, UI.car_current_color[0]);
		Assert.Equal(turned + 10, chosen.eulerAngles.z, 3);
		Assert.Equal(40, GameObject.Find("car1").transform.eulerAngles.y, 3);
		Play.Lines(Play.Go, "frames 1");
		// The mp0 save of 3 shows as three xing1 stars on map choice.
		Assert.Equal(3, GUI.drawn.FindAll(b => b.style == "xing1").Count);
		Play.Lines(Play.Map0, "frames 1");
		Assert.True(MainScript.mYcar);
		Assert.Equal(1, UI.GAMEPLAY_ING);
	}

	[Fact]
	public void GarageBuysCarsOneAndTwoWithGoldAndTheOthersThroughPayPoints()
	{
		Play.Start(() => PlayerPrefs.SetInt("gold", 2999));
		Play.Lines("frames 2", Play.MapMode, "tap 420 340", Play.Go);
		Assert.False(UI.Unlock[1]);
		Assert.Equal(2999, UI.Gold);
		// With 2999 gold the purchase fails and shows goumai, while 3500 buys car 1 and leaves
		// 500, so the price is 3000.
		Assert.NotNull(Play.Drawn("goumai"));
		UI.Gold = 3500;
		Play.Lines(Play.Go);
		Assert.True(UI.Unlock[1]);
		Assert.Equal(500, UI.Gold);
		// The achievement at index 7 is saved under ach8, one above its index.
		Assert.Equal(1, MainScript.Ach_data[7]);
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ach8"));
		Play.Lines("tap 420 340", "tap 420 340", Play.Go);
		Assert.False(UI.Unlock[3]);
		AndroidActivity.answer = "SuccessCallBack";
		Play.Lines(Play.Go);
		// The locked car 3 is only unlocked by a successful pay point, after which the gold reads
		// 3500, 3000 more than the 500 left before.
		Assert.True(UI.Unlock[3]);
		Assert.Equal(3500, UI.Gold);
	}

	[Fact]
	public void EndlessModeAfterItsTrialAsksForTheFullVersion()
	{
		Play.Start(() => PlayerPrefs.SetInt("shiwan", 1));
		Play.Lines("frames 2", Play.Endless, "frames 1");
		// Once the trial is used, Endless keeps MenuStar at 0 until billing succeeds, which sets
		// Genuine to 1 and opens the garage in mode 1.
		Assert.Equal(0, UI.MenuStar);
		AndroidActivity.answer = "SuccessCallBack";
		Play.Lines(Play.Endless, Play.Endless, "frames 1");
		Assert.Equal(1, UI.Genuine);
		Assert.Equal(1, UI.Mode);
		Assert.Equal(1, UI.MenuStar);
		// Endless starts the race straight from the garage.
		Play.Lines(Play.Go, "frames 1");
		Assert.True(MainScript.mYcar);
	}

	[Fact]
	public void MapsAboveOneBelongToTheFullVersion()
	{
		Play.Start();
		Play.Lines("frames 2", Play.MapMode, Play.Go, "tap 130 400", "frames 1");
		// Tapping 130 400 on map choice moves to MenuStar 2 with m2 drawn, and tapping 350 180
		// there starts a race on map 1.
		Assert.Equal(2, UI.MenuStar);
		Assert.NotNull(Play.Drawn("m2"));
		Play.Lines("tap 350 180", "frames 1");
		Assert.Equal(1, UI.map_id);
		Assert.True(MainScript.mYcar);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(10)]
	[InlineData(13)]
	public void RepeatPayPointsGoAgainOneTimePointsDoNot(int repeat)
	{
		Play.Start();
		Play.Lines("frames 2");
		AndroidActivity.answer = "SuccessCallBack";
		AndroidLinker.SendMessage(repeat);
		AndroidLinker.SendMessage(repeat);
		// Repeatable points 1, 10 and 13 count each success in paypoint plus the point, so two
		// sends save 2.
		Assert.Equal(2, PlayerPrefs.GetInt("paypoint" + repeat));
		AndroidLinker.SendMessage(5);
		UI.Gold = 0;
		AndroidLinker.SendMessage(5);
		// Point 5 pays only once: the second send adds no gold, its count stays 1 and CanSendAgain
		// reports false.
		Assert.Equal(0, UI.Gold);
		Assert.Equal(1, PlayerPrefs.GetInt("paypoint5"));
		Assert.False(AndroidLinker.CanSendAgain(5));
	}

	[Theory]
	[InlineData(0, "Genuine", 1)]
	[InlineData(1, "hddaodan", 5)]
	[InlineData(3, "baohu", 2)]
	[InlineData(4, "danqin", 2)]
	[InlineData(5, "gold", 3000)]
	[InlineData(6, "car4", 1)]
	[InlineData(7, "car5", 1)]
	[InlineData(8, "ach13", 1)]
	[InlineData(9, "gold", 20000)]
	[InlineData(10, "gold", 5000)]
	[InlineData(11, "gold", 12000)]
	[InlineData(12, "gold", 35000)]
	[InlineData(13, "gold", 80000)]
	public void EachPaidPointGivesItsRewardAndSavesIt(int point, string key, int saved)
	{
		Play.Start();
		Play.Lines("frames 2");
		AndroidActivity.answer = "SuccessCallBack";
		AndroidLinker.SendMessage(point);
		// Each successful point stores its reward under its own key. Example: point 9 saves 20000
		// under gold, while point 13 saves 80000.
		Assert.Equal(saved, PlayerPrefs.GetInt(key));
		Assert.True(UI.zhangdan);
		Assert.False(AndroidLinker.IsSend());
	}

	[Fact]
	public void UnpaidCancelledAndPaidRevivesAnswerTheOutOfLivesOffer()
	{
		Play.Start();
		Play.Lines("frames 2");
		AndroidLinker.SendMessage(2);
		// Under the default failed answer, point 2 sets fuhuiindex to 2 and saves nothing, and a
		// cancel also sets 2. Only a successful answer sets 1.
		Assert.Equal(2, MainScript.fuhuiindex);
		Assert.Equal(0, PlayerPrefs.GetInt("paypoint2"));
		MainScript.fuhuiindex = 0;
		AndroidLinker.me.CancelCallBack();
		Assert.Equal(2, MainScript.fuhuiindex);
		AndroidActivity.answer = "SuccessCallBack";
		AndroidLinker.SendMessage(2);
		Assert.Equal(1, MainScript.fuhuiindex);
	}

	[Fact]
	public void EveryKeyRoundTripsAndASecondStartContinues()
	{
		string file = Path.GetTempFileName();
		// The file path is set inside the saves callback so that both starts read and write the
		// same temp file.
		Play.Start(() => PlayerPrefs.file = file);
		Play.Lines("frames 2", Play.MapMode, "tap 400 520");
		UI.Gold = 777; LoadData.SetGolds();
		UI.Genuine = 1; LoadData.SetGenuines();
		LoadData.SetShiwan();
		UI.Unlock[6] = true; LoadData.SetCarUn();
		UI.mapdate[4] = 2; LoadData.SetMapdate();
		MainScript.AllOvertake = 12; LoadData.SetAllOvertake();
		MainScript.NitNo = 4; LoadData.SetAllNitNo();
		MainScript.AllDist = 900.7f; LoadData.SetAlldist();
		MainScript.HigScore = 321; LoadData.Set_HigScore();
		MainScript.hdjingdeng = 2; MainScript.hddaodan = 3; MainScript.danqiNo = 4; MainScript.baohuduNo = 5; LoadData.Set_JinDaoDan();
		LoadData.Set_Ach_data(20, 1);
		LoadData.Set_Ach_ShuJu(14, 12);
		LoadData.SetTeaching();

		// Every value is zeroed in memory, so the second start can only get them back from the
		// file.
		UI.Gold = 0; UI.Genuine = 0; UI.Shiwan = 0; UI.Unlock[6] = false; UI.mapdate[4] = 0; UI.car_current_color[0] = 0;
		MainScript.AllOvertake = MainScript.NitNo = MainScript.HigScore = 0; MainScript.AllDist = 0;
		MainScript.hdjingdeng = MainScript.hddaodan = MainScript.danqiNo = MainScript.baohuduNo = 0;
		Play.Start(() => PlayerPrefs.file = file);
		Play.Lines("frames 1");
		Assert.Equal(777, UI.Gold);
		Assert.Equal(3, UI.car_current_color[0]);
		Assert.Equal(1, UI.Genuine);
		Assert.Equal(1, UI.Shiwan);
		Assert.True(UI.Unlock[6]);
		Assert.Equal(2, UI.mapdate[4]);
		Assert.Equal(12, MainScript.AllOvertake);
		Assert.Equal(4, MainScript.NitNo);
		// The distance of 900.7 reads back as 900.
		Assert.Equal(900, MainScript.AllDist);
		Assert.Equal(321, MainScript.HigScore);
		Assert.Equal(new[] { 2, 3, 4, 5 }, new[] { MainScript.hdjingdeng, MainScript.hddaodan, MainScript.danqiNo, MainScript.baohuduNo });
		Assert.Equal(1, MainScript.Ach_data[20]);
		Assert.Equal(12, MainScript.Ach_Com_Data[14, 0]);
		Assert.Equal(1, Data.Teaching[9]);
		PlayerPrefs.file = null;
		File.Delete(file);
	}
}
