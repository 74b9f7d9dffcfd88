using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, from the loading scene, and feeds it typed lines.
/// The engine and the game keep static state, so every test starts from here.
/// </summary>
static class Play
{
	// Layout points of the buttons the tests press.
	public const string MapMode = "tap 240 350", Endless = "tap 240 500", Go = "tap 240 657", Map0 = "tap 130 180",
		Anywhere = "tap 240 400", Stop = "tap 42 227", Laser = "tap 427 714", Missile = "tap 347 714",
		Shield = "tap 347 654", Nitro = "tap 427 654", Continue = "tap 240 587", ToMenu = "tap 240 387", PauseShop = "tap 240 487",
		Yes = "tap 140 487", CloseShop = "tap 447 133", ShopLaser = "tap 130 240";

	/// <summary>A first start: no saves but those that saves writes, then the loading scene.</summary>
	public static void Start(Action saves = null)
	{
		Engine.Reset();
		PlayerPrefs.file = null;
		PlayerPrefs.DeleteAll();
		AndroidActivity.answer = "FailCallBack";
		UI.Gold = 0; UI.CarID = 0; UI.Mode = 0; UI.map_id = 0; UI.MenuStar = 0; UI.isLoad = true; UI.GAMEPLAY_ING = -1;
		Array.Clear(MainScript.Ach_data, 0, MainScript.Ach_data.Length);
		MainScript.GameStart = MainScript.GameLastStar = MainScript.G_STOP;
		MainScript.fuhuiindex = 0;
		UnityEngine.Random.seed = 1;
		if (saves != null) saves();
		Scenes.Register();
		Engine.LoadScene("Init");
	}

	/// <summary>From a start with the tutorial done, through the menu into a running race.</summary>
	public static MainScript Race(int mode = 0, Action saves = null)
	{
		Start(() => { LoadData.SetTeaching(); if (saves != null) saves(); });
		Lines("frames 2", mode == 1 ? Endless : MapMode, Go);
		if (mode == 0) Lines(Map0);
		Until(() => MainScript.GameStart == MainScript.G_START);
		return Car;
	}

	public static void Lines(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	/// <summary>Runs frames until the condition holds, at most limit.</summary>
	public static void Until(Func<bool> condition, int limit = 2000)
	{
		for (int i = 0; i < limit && !condition(); i++) Program.Run("frames 1");
		Assert.True(condition(), "not reached in " + limit + " frames");
	}

	public static GUIBox Drawn(string style) { return GUI.drawn.Find(b => b.style == style); }

	/// <summary>The number that the last frame drew as digit glyphs at the point, as the example's screen reads it.</summary>
	public static int Number(string at)
	{
		string line = Program.ScreenLines().Find(l => l.EndsWith(" at " + at));
		Assert.True(line != null, "no number at " + at);
		return int.Parse(line.Trim().Split(' ')[1]);
	}

	public static MainScript Car { get { return MainScript.mYcar.GetComponent<MainScript>(); } }

	/// <summary>A pickup or car placed on the player's car, met in the next fixed step.</summary>
	public static GameObject Meet(string path, float y = 0)
	{
		GameObject met = Place(path, MainScript.mYcar.position.x, MainScript.mYcar.position.z, y);
		Until(() => Time.timeScale > 0);
		Lines("frames 1");
		return met;
	}

	/// <summary>A copy of the prefab at the path, placed in the road, as the pools place them.</summary>
	public static GameObject Place(string path, float x, float z, float y = 0)
	{
		return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path), new Vector3(x, y, z), Quaternion.identity);
	}

	public static T Private<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
	}
}
