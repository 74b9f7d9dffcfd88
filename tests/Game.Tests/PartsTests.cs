/*
 * Checks single components and helpers, each mostly in isolation. Attach resets the engine and
 * builds one object carrying a MeshRenderer and the part under test, and a few tests run inside a
 * race instead. Tests advance frames with Play.Lines or Play.Until or drive input through Input
 * and Play. They then assert on the components' static state, material offsets, transforms and
 * velocities. Index and MemberManager are also used directly as plain objects.
 */
using System;
using UnityEngine;
using Xunit;

// The parts a scene attaches or scripts call.
public class PartsTests
{
	/// <summary>A fresh engine with the example's prefabs, and one object built as a scene builds it.</summary>
	static T Attach<T>(Action<T> set = null) where T : Component
	{
		// Each call starts from an empty engine, so a second Attach within one test discards the
		// objects the first one built.
		Engine.Reset();
		MainScript.GameStart = MainScript.G_STOP;
		Scenes.Register();
		T part = null;
		Engine.Build(() =>
		{
			GameObject go = new GameObject(typeof(T).Name);
			// The MeshRenderer gives the part a renderer, whose material Offset and the
			// texture-scale checks read.
			go.AddComponent<MeshRenderer>();
			part = go.AddComponent<T>();
			// set runs inside the build callback, right after the part is added.
			if (set != null) set(part);
		});
		return part;
	}

	static Vector2 Offset(Component part) { return part.renderer.material.GetTextureOffset("_MainTex"); }

	[Fact]
	public void TheRoadScrollsItsTwoCopiesLeapfrogAndFastMoveSpeedsItUp()
	{
		Play.Race(mode: 1);
		Play.Meet("Daoju/wudi", 2);
		Transform road = GameObject.Find("Map").transform;
		Transform first = road.GetChild(0), second = road.GetChild(1);
		Assert.Equal("Floor", first.GetChild(0).name);
		bool jumped = false;
		// For 300 frames, the two road copies stay 200 apart (within 1) and the first copy stays
		// in -201..200. jumped records any frame where the first copy moved forward instead of
		// back, which is its leap past the second.
		for (int i = 0; i < 300; i++)
		{
			float z = first.position.z;
			Play.Lines("frames 1");
			jumped |= first.position.z > z;
			Assert.Equal(200, Math.Abs(first.position.z - second.position.z), 1);
			Assert.InRange(first.position.z, -201, 200);
		}
		Assert.True(jumped);
		float step = road.position.z;
		Play.Lines("frames 1");
		step -= road.position.z;
		// step is the distance the road moves in one ordinary frame. After SetFastMove(2) and 50
		// frames, a single frame must cover more than four times that.
		Map1.me.SetFastMove(2);
		Play.Lines("frames 50");
		float fast = road.position.z;
		Play.Lines("frames 1");
		Assert.True(fast - road.position.z > 4 * step);
	}

	[Fact]
	public void SoundPlaysMusicLoopsAndOneShotsByNameOrKeyAndItsSwitchesStopThem()
	{
		Engine.Reset();
		Engine.Build(() => Resources.Register("Prefabs/Sound/Audio", new GameObject("Audio")));
		// Only these four clips are registered. PlaySound(TRAIL) therefore adds no second key, and
		// audioClips ends holding only button.
		foreach (string name in new[] { "bg", "race", "open", "button" }) Resources.Register("Prefabs/Sound/" + name, new AudioClip { name = name });
		Sound.openMusic = Sound.openSound = true;
		Sound.audioClips.Clear();
		Sound.Create();
		new GameObject("sound").AddComponent<Sound>();
		Play.Lines("frames 1");

		Sound.PlayMusic("bg");
		Assert.Equal("bg", Sound.soundPlayer.clip.name);
		Assert.True(Sound.soundPlayer.isPlaying);
		// With music off, PlayMusic("race") does not play. Turning music back on starts race, the
		// last clip asked for.
		Sound.SetMusic(false);
		Assert.False(Sound.soundPlayer.isPlaying);
		Sound.PlayMusic("race");
		Assert.False(Sound.soundPlayer.isPlaying);
		Sound.SetMusic(true);
		Assert.Equal("race", Sound.soundPlayer.clip.name);
		Assert.True(Sound.soundPlayer.isPlaying);

		Sound.PlayLooper(Sound.OPEN);
		Assert.Equal("open", Sound.soundLooper.clip.name);
		Assert.True(Sound.soundLooper.isPlaying);
		Sound.PauseLooper();
		Assert.False(Sound.soundLooper.isPlaying);

		Sound.PlaySound(Sound.BUTTON);
		Sound.PlaySound(Sound.TRAIL);
		Assert.Equal(new[] { "button" }, Sound.audioClips.Keys);
		// With sounds off, PlaySound neither plays the clip nor caches it. Free then empties the
		// cache.
		Sound.SetSound(false);
		Sound.PlaySound("open", 0.5f);
		Assert.False(Sound.audioClips.ContainsKey("open"));
		Sound.Free();
		Assert.Empty(Sound.audioClips);
	}

	[Fact]
	public void ThePoolReusesAnInactiveMemberOfTheSameNameBeforeMakingOne()
	{
		// Used here only for its engine reset and scene registration.
		Attach<Collider>();
		MemberManager pool = new MemberManager();
		pool.Init(new GameObject("IconVehicles").transform, "Daoju/");
		GameObject coin = pool.AddMember("jinbi", "IconAll", new Vector3(1, 2, 3));
		GameObject magnet = pool.AddMember("citie", "IconAll", new Vector3(0, 0, 0));
		Assert.Equal("jinbi", coin.name);
		Assert.Equal("IconAll", coin.transform.parent.name);
		Assert.Equal(new Vector3(1, 2, 3), coin.transform.position);
		pool.ClearBranchs();
		Assert.False(coin.active || magnet.active);
		// ClearBranchs deactivates both members, and the inactive jinbi is handed back,
		// reactivated and moved to x 4. The next request finds no inactive jinbi and makes a new
		// one, so IconAll holds three children.
		Assert.Same(coin, pool.AddMember("jinbi", "IconAll", new Vector3(4, 0, 0)));
		Assert.True(coin.active);
		Assert.Equal(4, coin.transform.position.x);
		Assert.NotSame(coin, pool.AddMember("jinbi", "IconAll", new Vector3(4, 0, 0)));
		Assert.Equal(3, coin.transform.parent.childCount);
	}

	[Fact]
	public void PoolBranchesReuseAnyInactiveMemberKeysNameMembersAndTypedMembersAreAlwaysNew()
	{
		Attach<Collider>();
		MemberManager pool = new MemberManager();
		// Ids 1 and 2 pair with car01 and bus01. Id 2 gives bus01, and id 9, which is not in the
		// table, gives null.
		pool.Init(new GameObject("kind").transform, "Ecar/", new byte[] { 1, 2 }, new[] { "car01", "bus01" });
		GameObject bus = pool.AddMember(2, "cars", Vector3.zero, Quaternion.identity);
		Assert.Equal("bus01", bus.name);
		Assert.Null(pool.AddMember(9, "cars", Vector3.zero, Quaternion.identity));
		bus.active = false;
		// Asking with the branch reuses any inactive member, here the bus even though the name
		// asked for is car01.
		Assert.Same(bus, pool.AddMember("car01", pool.branchs["cars"], Vector3.zero, Quaternion.identity));
		// Typed requests always build a new object, and it has ID 0.
		Enemy typed = pool.AddMember<Enemy>("car01");
		Assert.NotSame(typed, pool.AddMember<Enemy>("car01"));
		Assert.Equal(0, typed.ID);
	}

	[Fact]
	public void TouchesBecomeStatesThatReachTheHandlersAndADragGivesTheJoystickItsDirection()
	{
		Menu menu = Attach<Menu>();
		menu.gameObject.AddComponent<GameTouch>();
		menu.gameObject.AddComponent<VirtualJoystick>();
		// A touch down at 100,200 then a move to 130,180 gives move (30,-20), the offset from the
		// start. virStar reads 5, 6 and 3 for the three drags and -1 after release.
		Play.Lines("down 100 200");
		menu.OnTouch();
		Assert.Equal(GameTouch.TS_DOWN, GameTouch.touchStates[0]);
		Assert.Equal(new Vector2(100, 200), menu.begin);
		Play.Lines("move 130 180");
		menu.OnTouch();
		Assert.Equal(new Vector2(30, -20), menu.move);
		Assert.Equal(5, VirtualJoystick.virStar);
		Play.Lines("move 130 100");
		Assert.Equal(6, VirtualJoystick.virStar);
		Play.Lines("move 20 300");
		Assert.Equal(3, VirtualJoystick.virStar);
		// A frame with no new input turns the down into TS_HOLD.
		Play.Lines("frames 1");
		Assert.Equal(GameTouch.TS_HOLD, GameTouch.touchStates[0]);
		Play.Lines("up 130 180");
		menu.OnTouch();
		Assert.Equal(new Vector2(130, 180), menu.end);
		Assert.Equal(Vector2.zero, menu.move);
		Assert.Equal(-1, VirtualJoystick.virStar);
		Play.Lines("frames 1");
		Assert.False(GameTouch.IsTouch());
		// One frame after the up, no touch remains and the converted position is zero.
		Assert.Equal(Vector2.zero, GameTouch.convertPositions[0]);
	}

	[Fact]
	public void OnAComputerTheLeftMouseButtonIsTheTouch()
	{
		Attach<GameTouch>();
		Play.Lines("frames 1");
		// The mouse counts as the touch only once platform is COMPUTER. The conversion matches
		// flipping y against the stub's screen height of 800, so 700 becomes 100.
		GameTouch.platform = GameTouch.COMPUTER;
		Input.mousePosition = new Vector3(10, 700, 0);
		Input.mouse[0] = Input.mouseDown[0] = true;
		Play.Lines("frames 1");
		Assert.Equal(GameTouch.TS_DOWN, GameTouch.touchStates[0]);
		Assert.Equal(new Vector2(10, 100), GameTouch.convertPositions[0]);
		Play.Lines("frames 1");
		Assert.Equal(GameTouch.TS_MOVE, GameTouch.touchStates[0]);
		Input.mouse[0] = false;
		Input.mouseUp[0] = true;
		Play.Lines("frames 1");
		Assert.Equal(GameTouch.TS_UP, GameTouch.touchStates[0]);
		// IsTouch is still true on the frame of the up and false on the frame after.
		Assert.True(GameTouch.IsTouch());
		Play.Lines("frames 1");
		Assert.False(GameTouch.IsTouch());
		GameTouch.OnStart();
	}

	[Fact]
	public void SlideStepsThroughTheSheetInItsOrderAndRemovesItselfAtTheEnd()
	{
		// 4 columns and 2 rows make each cell a quarter wide and half tall, a scale of (0.25,0.5).
		// Without a frames list the sheet plays through once and destroys itself. With frames
		// {5,2} and loop set, it still exists after 100 frames.
		Slide slide = Attach<Slide>(s => { s.cols = 4; s.rows = 2; s.delays = new[] { 0.1f }; });
		Assert.Equal(new Vector2(0.25f, 0.5f), slide.renderer.material.GetTextureScale("_MainTex"));
		Play.Lines("frames 1");
		Assert.Equal(new Vector2(0.25f, 0), Offset(slide));
		Play.Lines("frames 24");
		Assert.Equal(new Vector2(0.25f, 0.5f), Offset(slide));
		Play.Until(() => !slide, 30);

		slide = Attach<Slide>(s => { s.cols = 4; s.rows = 2; s.delays = new[] { 0.1f }; s.frames = new[] { 5, 2 }; s.loop = true; });
		Play.Lines("frames 1");
		Assert.Equal(new Vector2(0.5f, 0), Offset(slide));
		Play.Lines("frames 6");
		Assert.Equal(new Vector2(0.25f, 0.5f), Offset(slide));
		Play.Lines("frames 100");
		Assert.True(slide);
	}

	[Fact]
	public void EffectsScrollTurnMoveAndRemoveThemselves()
	{
		// A 16-cell sheet at fps 10 sits at offset (0.25,0.5) after 27 frames. With destroy set, a
		// sheet removes itself within 30 frames.
		mapAnimationScript sheet = Attach<mapAnimationScript>(a => { a.fps = 10; a.totalCells = 16; });
		Play.Lines("frames 27");
		Assert.Equal(0.25f, Offset(sheet).x, 3);
		Assert.Equal(0.5f, Offset(sheet).y, 3);
		sheet = Attach<mapAnimationScript>(a => { a.fps = 10; a.destroy = true; });
		Play.Until(() => !sheet, 30);

		// Separate materials keep each scroller's offset apart. The guang ring turns 53 degrees in
		// 53 frames.
		Material down = new Material(), across = new Material(), up = new Material();
		Attach<effect_UV_Script>(e => e.m = down).gameObject.AddComponent<effect_UV_Script02>().m = across;
		Transform ring = GameObject.Find("effect_UV_Script").AddComponent<guang>().transform;
		GameObject.Find("effect_UV_Script").AddComponent<liug>().m = up;
		Play.Lines("frames 53");
		Assert.Equal(0.98f, down.GetTextureOffset("_MainTex").y, 3);
		Assert.Equal(0.06f, across.GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(2.12f, up.GetTextureOffset("_MainTex").y, 3);
		Assert.Equal(53, ring.eulerAngles.y, 2);

		// With _moveSpeed at 40, after 10 frames the blast has moved to z -4 and the piece twice
		// as far. The flash, with deathTime 0.1, is already gone.
		MainScript._moveSpeed = 40;
		baozhatexiao blast = Attach<baozhatexiao>(b => b.time = 0.5f);
		Transform piece = new GameObject("piece").AddComponent<Destory_Obj>().transform;
		piece.GetComponent<Destory_Obj>().time = 0.3f;
		GameObject flash = new GameObject("flash");
		flash.AddComponent<effectScript>().deathTime = 0.1f;
		Play.Lines("frames 10");
		Assert.Equal(-4, blast.transform.position.z, 2);
		Assert.Equal(-8, piece.position.z, 2);
		Assert.False(flash);
		Play.Until(() => !blast && !piece, 20);

		Attach<ccc>(c => c.ga = new GameObject("ga"));
		Play.Lines("frames 1");
		int copies = 0;
		// Renaming each clone found lets Find reach the next one. The one frame of ccc makes ten
		// copies.
		for (GameObject copy; (copy = GameObject.Find("ga(Clone)")) != null; copies++) copy.name = "counted";
		Assert.Equal(10, copies);
	}

	[Theory]
	[InlineData(false, true, true, false)]
	[InlineData(true, true, true, true)]
	[InlineData(true, false, true, false)]
	[InlineData(true, true, false, false)]
	public void AnImageEffectRunsOnlyWhereImageEffectsAndItsShaderAre(bool supported, bool shaderSupported, bool hasShader, bool enabled)
	{
		// The effect stays enabled only when image effects, a shader and the shader's support are
		// all present. The flag is set back to false right after the frame. A Camera is present
		// though the test never adds one.
		SystemInfo.supportsImageEffects = supported;
		ImageEffectBase effect = Attach<ImageEffectBase>(e => e.shader = hasShader ? new Shader { isSupported = shaderSupported } : null);
		Play.Lines("frames 1");
		SystemInfo.supportsImageEffects = false;
		Assert.Equal(enabled, effect.enabled);
		Assert.True(effect.GetComponent<Camera>());
	}

	[Fact]
	public void WAndSPushTheBodyOppositeWaysAAndDSetItsSideSpeed()
	{
		Rigidbody body = Attach<Rigidbody>();
		body.gameObject.AddComponent<Test>();
		// Holding W for 10 frames gives a y velocity of -0.6, and S for 20 frames gives +0.6 while
		// y stays below 0. A sets x velocity to 3. D leaves (-3,0,0), so it replaces the velocity
		// instead of adding to it.
		Input.held.Add(KeyCode.W);
		Play.Lines("frames 10");
		Assert.Equal(-0.6f, body.velocity.y, 3);
		Input.held.Clear();
		Input.held.Add(KeyCode.S);
		Play.Lines("frames 20");
		Assert.Equal(0.6f, body.velocity.y, 3);
		Assert.True(body.transform.position.y < 0);
		Input.held.Clear();
		Input.held.Add(KeyCode.A);
		Play.Lines("frames 1");
		Assert.Equal(3, body.velocity.x);
		Input.held.Clear();
		Input.held.Add(KeyCode.D);
		Play.Lines("frames 1");
		Input.held.Clear();
		Assert.Equal(new Vector3(-3, 0, 0), body.velocity);
	}

	[Fact]
	public void IndexClampsItsFocusAndNext()
	{
		// Index(5) clamps focus to 0..4. SetIndex(9) gives 4 and Add stays at 4. SetIndex(-3) then
		// Sub stays at 0, and Next(7) gives 4. Index(2,5) spans 2..5, so len is 4 and SetIndex(0)
		// clamps to 2.
		Index index = new Index(5);
		index.SetIndex(9);
		Assert.Equal(4, index.focus);
		index.Add();
		Assert.Equal(4, index.focus);
		index.SetIndex(-3);
		index.Sub();
		Assert.Equal(0, index.focus);
		index.Next(7);
		Assert.Equal(4, index.next);
		Index range = new Index(2, 5);
		Assert.Equal(4, range.len);
		range.SetIndex(0);
		Assert.Equal(2, range.focus);
		Assert.True(range.IsFocus(2));
	}

	[Fact]
	public void IndexTimersIdleBusyLackPingPongTurnAndEnd()
	{
		// On a 3-second timer, ToChange(1.5f, 1) leaves both LackTime and SurplusTime at 0.5.
		// SetLastDirection(true) clears the end state until two ToChange(0, 2) calls bring it
		// back. Idle followed by Feel leaves time at 0.
		Index timer = new Index(3f);
		Assert.True(timer.IsIdle());
		timer.Busy();
		Assert.True(timer.IsBusy());
		Assert.False(timer.IsBusy(0));
		timer.ToChange(1.5f, 1);
		Assert.Equal(0.5f, timer.LackTime());
		Assert.Equal(0.5f, timer.SurplusTime());
		timer.ToMin(5);
		Assert.True(timer.IsLack() && timer.IsFeel());
		Assert.False(timer.IsEnd());
		timer.SetLast();
		Assert.True(timer.IsEnd());
		timer.SetLastDirection(true);
		Assert.False(timer.IsEnd());
		timer.ToChange(0, 2);
		timer.ToChange(0, 2);
		Assert.True(timer.IsEnd());
		timer.Idle();
		timer.Feel();
		Assert.Equal(0, timer.time);

		Engine.Reset();
		// After a fresh engine and 150 frames, PingPongTime gives a PPLackTime of 0.5.
		Index pingPong = new Index(0, 1, 0, 2);
		for (int i = 0; i < 150; i++) Engine.Frame();
		pingPong.PingPongTime();
		Assert.Equal(0.5f, pingPong.PPLackTime(), 3);
	}
}
