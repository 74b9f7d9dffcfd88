// The host's part: builds in code the scenes and prefabs that the engine would load from the
// game's scene files and Resources folder. Prefabs are blank placeholders that carry what the
// scripts read: components, IDs, layers and colliders (a collider is a box of the object's scale).
using UnityEngine;

public static class Scenes
{
	public const int Traffic = 8, Pickups = 9, Missile = 10, Player = 11, Behind = 12, Walls = 13;
	// Daoju IDs of the pickups and of the obstacles; 4, 5, 7 and 8 slow the car, 6, 9 and 10 crash it.
	static readonly string[] daoju = { "daodan", "wudi", "DanQi", "jinbi", "citie", "jinggai", "you", "shumu", "tiesiwang", "shadui", "mulan", "huokeng" };

	public static void Register()
	{
		Engine.Build(Prefabs);
		Engine.AddScene("Init", Init);
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Game", Game);
	}

	static void Prefabs()
	{
		for (int i = 0; i < 8; i++)
		{
			GameObject car = new GameObject(i.ToString());
			Child(car, "body").AddComponent<MeshRenderer>();
			Resources.Register("Mycar/" + i, car);
		}
		foreach (string texture in UI.texture_name) Resources.Register("Mycar/" + texture, new Texture { name = texture });
		for (int i = 0; i < ObjName.carName.Length; i++)
		{
			GameObject car = Box(ObjName.carName[i], Traffic, new Vector3(2, 2, 4));
			car.AddComponent<Enemy>().ID = i;
			Resources.Register("Ecar/" + car.name, car);
		}
		for (int i = 0; i < daoju.Length; i++)
		{
			GameObject item = Box(daoju[i], Pickups, i < 5 ? new Vector3(1.5f, 1.5f, 1.5f) : new Vector3(2, 2, 2));
			item.AddComponent<Daoju>().ID = i - 1;
			Resources.Register("Daoju/" + item.name, item);
		}
		for (int i = 0; i < 5; i++)
		{
			GameObject map = new GameObject(i.ToString());
			GameObject floor = Child(map, "Floor");
			floor.AddComponent<MeshFilter>().mesh.bounds.size = new Vector3(20, 200, 0);
			floor.AddComponent<MeshRenderer>();
			Resources.Register("map/" + i, map);
		}
		Resources.Register("pathgo/path", new GameObject("path"));

		GameObject explosion = new GameObject("baozha");
		explosion.AddComponent<baozhatexiao>().time = 1;
		Resources.Register(FilePath.effect + "baozha", explosion);
		GameObject missile = Box("miss", Missile, new Vector3(1, 1, 1));
		missile.AddComponent<miss>().baozha = explosion;
		Resources.Register(FilePath.playerBullet + "miss", missile);
	}

	static void Init()
	{
		GameObject gameUI = new GameObject("GameUI");
		gameUI.AddComponent<UI>();
		gameUI.AddComponent<GameTouch>();
		new GameObject("Init").AddComponent<Init>();
	}

	static void Menu()
	{
		GameObject menu = new GameObject("MenuList");
		MenuList list = menu.AddComponent<MenuList>();
		list.zhongxin = new GameObject("zhongxin");
		list.zhongxin.active = false;
		list.menu_bg = menu.AddComponent<AudioSource>();
		list.menu_bg.loop = true;
		for (int i = 0; i < 8; i++)
		{
			GameObject car = new GameObject("car" + i);
			car.transform.position = new Vector3(i * 10, 0, 0);
			car.AddComponent<xuanzhuan>().carid = i;
		}
	}

	static void Game()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 20, -80);
		camera.transform.eulerAngles = new Vector3(50, 0, 0);
		new GameObject("Map").AddComponent<Map1>();
		new GameObject("EnemyVehicles");
		new GameObject("IconVehicles");
		new GameObject("AttackManager");

		GameObject car = Box("MyCar", Player, new Vector3(2, 4, 4));
		car.transform.position = new Vector3(0, 0, -60);
		MainScript main = car.AddComponent<MainScript>();
		main.weiqi = new GameObject[] { Child(car, "weiqiL"), Child(car, "weiqiR") };
		main.texiao = Child(car, "baohu");
		main.texiao.AddComponent<guang>();
		main.gold_ef = Child(car, "citie");
		main.liuguang = Child(car, "liuguang");
		main.liuguang.AddComponent<liug>().m = new Material();
		main.baozha2 = (GameObject)Resources.Load(FilePath.effect + "baozha");
		main.miss = (GameObject)Resources.Load(FilePath.playerBullet + "miss");
		main.music_turn = car.AddComponent<AudioSource>();
		main.music_hurt = car.AddComponent<AudioSource>();
		main.music_run = car.AddComponent<AudioSource>();
		main.music_run.loop = true;
		main.music_Sound321 = car.AddComponent<AudioSource>();
		main.music_Gold = car.AddComponent<AudioSource>();
		main.music_jc = car.AddComponent<AudioSource>();
		main.music_click = car.AddComponent<AudioSource>();
		main.boon = car.AddComponent<AudioSource>();
		main.fashe = car.AddComponent<AudioSource>();
		main.pengzhaung = car.AddComponent<AudioSource>();
		main.score = car.AddComponent<AudioSource>();
		main.shengli = car.AddComponent<AudioSource>();

		// Behind the car: pickups are recycled there and passed cars counted.
		Box("Behind", Behind, new Vector3(30, 20, 10)).transform.position = new Vector3(0, 0, -75);
		// Beside the road: steering into them crashes.
		Box("WallLeft", Walls, new Vector3(2, 20, 400)).transform.position = new Vector3(-7, 0, -60);
		Box("WallRight", Walls, new Vector3(2, 20, 400)).transform.position = new Vector3(7, 0, -60);
	}

	static GameObject Box(string name, int layer, Vector3 size)
	{
		GameObject go = new GameObject(name);
		go.layer = layer;
		go.transform.localScale = size;
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
