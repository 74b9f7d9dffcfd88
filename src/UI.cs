using UnityEngine;

/// <summary>
/// State shared by every scene, on the GameUI object that Init keeps across scene loads. It also
/// draws the menu (mode, garage, map choice), and in the race the shop and the achievements, which
/// MainScript leaves to be drawn here.
/// </summary>
public class UI : MonoBehaviour {
	
	public static int Genuine;			//正版 1
	public static int Shiwan;			//无尽模式已试玩 1
	public static int Gold;
	public static bool[] Unlock = new bool[]{true,false,false,false,false,false,false,false};
	/// <summary>
	/// Per map, 0 until it is won, then the number of stars the win screen showed (stars+1).
	/// </summary>
	public static int[] mapdate = new int[15];
	public static bool zhangdan;		//计费成功
	
	public static float autoScaleWidth;
	public static float autoScaleHeight;
	public static Vector3 autoScale;
	
	/// <summary>
	/// -1 until the menu starts, 0 in the menu, 1 in the race.
	/// </summary>
	public static int GAMEPLAY_ING = -1;
	public static int CarId_last = -1;
	public static int map_id;
	/// <summary>
	/// Menu screen: 0 mode, 1 garage, 2 map choice, 4 starts the race on map_id at once.
	/// </summary>
	public static int MenuStar;
	public static int CarID;
	/// <summary>
	/// 0 map mode, 1 endless mode.
	/// </summary>
	public static int Mode;
	/// <summary>
	/// The item the buy prompt asked for: 1 laser, 2 missile.
	/// </summary>
	public static int gola_bool_id;
	/// <summary>
	/// False while a scene load is under way, so one tap cannot start two loads.
	/// </summary>
	public static bool isLoad = true;
	
	/// <summary>
	/// Four colours a car, indexed by CarID * 4 + colour.
	/// </summary>
	public static string[] texture_name = new string[]{
		"car0_0","car0_1","car0_2","car0_3",
		"car1_0","car1_1","car1_2","car1_3",
		"car2_0","car2_1","car2_2","car2_3",
		"car3_0","car3_1","car3_2","car3_3",
		"car4_0","car4_1","car4_2","car4_3",
		"car5_0","car5_1","car5_2","car5_3",
		"car6_0","car6_1","car6_2","car6_3",
		"car7_0","car7_1","car7_2","car7_3"};
	public static int[] car_current_color = new int[8];
	public static int[] Lives = new int[]{3,3,3,3,4,4,4,5};
	
	public static int[] maplevesdate = new int[]{5000,8000,12000,16000,20000};	//地图胜利距离
	public static int[] maplevegold = new int[]{100,200,300,400,500};			//地图奖励金币
	/// <summary>
	/// The two par times of each map in the game clock's seconds (fen * 60 + miao).
	/// </summary>
	public static int[,] startime = new int[,]{{30,40},{45,60},{65,85},{85,110},{100,130}};
	
	/// <summary>
	/// Gold prices of cars 1 and 2. Cars 3..7 are bought through pay points CarID + 2.
	/// </summary>
	static int[] carGold = new int[]{0,3000,6000};
	const int jingdengGold = 200;		//激光价格
	const int daodanGold = 300;			//导弹价格
	
	void OnLevelWasLoaded (int level) {
		isLoad = true;
	}
	
	void OnGUI () {
		GUI.matrix*=Matrix4x4.Scale(autoScale);
		if(GAMEPLAY_ING==0)
		{
			switch(MenuStar)
			{
			case 0:
				draw_mode();
				break;
			case 1:
				draw_garage();
				break;
			case 2:
				draw_map();
				break;
			case 4:
				StartGame();
				break;
			}
		}
		else if(GAMEPLAY_ING==1)
		{
			if(MainScript.GameStart==MainScript.G_SHOP)
			{
				draw_shop();
			}
			else if(MainScript.GameStart==MainScript.G_ACH)
			{
				draw_ach();
			}
		}
	}
	
	void StartGame()
	{
		if(!isLoad)return;
		isLoad=false;
		Application.LoadLevelAsync("Game");
	}
	
	void draw_mode()
	{
		GUI.Box(new Rect(0,0,480,800),string.Empty,"menubg");
		if(Button(new Rect(90,300,300,100),string.Empty,"moshi0"))
		{
			Mode=0;
			MenuStar=1;
		}
		if(Button(new Rect(90,450,300,100),string.Empty,"moshi1"))
		{
			// The endless trial is over once Shiwan is set: only the full version opens it again.
			if(Shiwan==1 && Genuine==0)
			{
				AndroidLinker.SendMessage(0);
			}
			else
			{
				Mode=1;
				MenuStar=1;
			}
		}
	}
	
	void draw_garage()
	{
		GUI.Box(new Rect(0,0,480,800),string.Empty,"chekubg");
		GUI.Box(new Rect(250,30,80,50),string.Empty,"jinall");
		MainScript.draw_no(Gold,340,40);
		if(Button(new Rect(15,15,64,67),string.Empty,"fanhui"))
		{
			MenuStar=0;
		}
		if(Button(new Rect(20,300,80,80),string.Empty,"zuo") && CarID>0)
		{
			CarID--;
		}
		if(Button(new Rect(380,300,80,80),string.Empty,"you") && CarID<Unlock.Length-1)
		{
			CarID++;
		}
		for(int i=0;i<4;i++)
		{
			if(Button(new Rect(60+i*100,480,80,80),string.Empty,"yanse"+i+(car_current_color[CarID]==i?"_on":"")))
			{
				car_current_color[CarID]=i;
				LoadData.Set_carColor(CarID,i);
			}
		}
		if(Unlock[CarID])
		{
			if(Button(new Rect(159,620,162,74),string.Empty,"kaishi"))
			{
				if(Mode==1)
				{
					StartGame();
				}
				else
				{
					MenuStar=2;
				}
			}
		}
		else
		{
			GUI.Box(new Rect(190,280,100,100),string.Empty,"suo");
			if(CarID<carGold.Length)
			{
				MainScript.draw_no(carGold[CarID],200,400);
			}
			if(Button(new Rect(159,620,162,74),string.Empty,"goumai"))
			{
				BuyCar();
			}
		}
	}
	
	void BuyCar()
	{
		if(CarID>=carGold.Length)
		{
			// Android.SendSuccess unlocks the car of pay points 5..9.
			AndroidLinker.SendMessage(CarID+2);
			return;
		}
		if(Gold<carGold[CarID])return;
		Gold-=carGold[CarID];
		LoadData.SetGolds();
		Unlock[CarID]=true;
		LoadData.SetCarUn();
		MainScript.Ach_data[6+CarID]=1;
		LoadData.Set_Ach_data(6+CarID,1);
	}
	
	void draw_map()
	{
		GUI.Box(new Rect(0,0,480,800),string.Empty,"ditubg");
		if(Button(new Rect(15,15,64,67),string.Empty,"fanhui"))
		{
			MenuStar=1;
		}
		for(int i=0;i<5;i++)
		{
			float x=40+i%2*220;
			float y=120+i/2*220;
			if(Button(new Rect(x,y,180,120),string.Empty,"m"+i))
			{
				// Maps above 1 belong to the full version.
				if(i>1 && Genuine!=1)
				{
					AndroidLinker.SendMessage(0);
				}
				else
				{
					map_id=i;
					StartGame();
				}
			}
			for(int s=0;s<3;s++)
			{
				GUI.Box(new Rect(x+30+s*45,y+130,40,40),string.Empty,s<mapdate[i]?"xing1":"xing0");
			}
		}
	}
	
	void draw_shop()
	{
		GUI.Box(new Rect(0,0,480,800),string.Empty,"shangdian");
		GUI.Box(new Rect(250,30,80,50),string.Empty,"jinall");
		MainScript.draw_no(Gold,340,40);
		if(Button(new Rect(415,100,64,67),string.Empty,"x"))
		{
			// A pause is only opened from the run, so that is where its continue goes back to.
			MainScript.GameStart=MainScript.GameLastStar;
			MainScript.GameLastStar=MainScript.G_START;
			gola_bool_id=0;
		}
		if(Button(new Rect(40,180,180,120),string.Empty+MainScript.hdjingdeng,gola_bool_id==1?"shop_jingdeng_on":"shop_jingdeng") && Gold>=jingdengGold)
		{
			Gold-=jingdengGold;
			MainScript.hdjingdeng++;
			LoadData.SetGolds();
			LoadData.Set_JinDaoDan();
		}
		if(Button(new Rect(260,180,180,120),string.Empty+MainScript.hddaodan,gola_bool_id==2?"shop_daodan_on":"shop_daodan") && Gold>=daodanGold)
		{
			Gold-=daodanGold;
			MainScript.hddaodan++;
			LoadData.SetGolds();
			LoadData.Set_JinDaoDan();
		}
		if(Button(new Rect(40,320,180,120),string.Empty+MainScript.baohuduNo,"shop_baohu"))
		{
			AndroidLinker.SendMessage(3);
		}
		if(Button(new Rect(260,320,180,120),string.Empty+MainScript.danqiNo,"shop_danqi"))
		{
			AndroidLinker.SendMessage(4);
		}
		if(Button(new Rect(40,460,400,100),string.Empty,"shop_libao"))
		{
			AndroidLinker.SendMessage(1);
		}
		for(int i=0;i<4;i++)
		{
			if(Button(new Rect(20+i*115,600,100,100),string.Empty,"shop_jinbi"+i))
			{
				AndroidLinker.SendMessage(10+i);
			}
		}
	}
	
	void draw_ach()
	{
		GUI.Box(new Rect(0,0,480,800),string.Empty,"chengjiubg");
		for(int i=0;i<25;i++)
		{
			GUI.Box(new Rect(20,40+i*29,154,26),string.Empty,"chenghao"+i);
			GUI.Box(new Rect(190,40+i*29,180,26),MainScript.Ach_Com_Data[i,0]+"/"+MainScript.Ach_Com_Data[i,1],"jindu");
			if(MainScript.Ach_data[i]==1)
			{
				GUI.Box(new Rect(390,40+i*29,60,26),string.Empty,"wancheng");
			}
		}
	}
	
	/// <summary>
	/// Same touch button as MainScript.Button: a touch released inside the rect, used once.
	/// </summary>
	public static bool Button(Rect rect,string con,GUIStyle style)
	{
		GUI.Box(rect,con,style);
		Vector2 position=new Vector2();
		for(int i=0;i<GameTouch.TOUCH_COUNT;i++)
		{
			position.x=GameTouch.convertPositions[i].x/autoScaleWidth;
			position.y=GameTouch.convertPositions[i].y/autoScaleHeight;
			if(rect.Contains(position) && GameTouch.touchStates[i]==GameTouch.TS_UP)
			{
				GameTouch.touchStates[i]=GameTouch.TS_FREE;
				return true;
			}
		}
		return false;
	}
}
