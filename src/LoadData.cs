/*
 * Maps static game state in UI, MainScript and Data to PlayerPrefs integer keys: Get methods read
 * keys into those fields and Set methods write them back. A missing key reads as 0 through
 * PlayerPrefs.GetInt's default, so unset values start as zero or false. Init calls the Get methods
 * once at startup.
 */
using UnityEngine;

public class LoadData : MonoBehaviour {
	
	/// <summary>
	/// Ten keys; the teaching loops run over Data.Teaching.Length, so that array must not be longer
	/// than ten.
	/// </summary>
	static string[] teach=new string[]{"t0","t1","t2","t3","t4","t5","t6","t7","t8","t9"};
	
	/// <summary>
	/// GetCarUn starts at index 1, so slot 0 is never loaded from prefs, while SetCarUn writes
	/// every UI.Unlock entry.
	/// </summary>
	static string[] carUn = new string[]{"car0","car1","car2","car3","car4","car5","car6","car7"};

	static string Golds="gold";
 	
	/// <summary>
	/// Fifteen keys, matching the literal 15 in SetMapdate and GetMapdate.
	/// </summary>
	static string[] mapdata=new string[]{"mp0","mp1","mp2","mp3","mp4","mp5","mp6","mp7","mp8","mp9","mp10","mp11","mp12","mp13","mp14"};
	
	public static bool OneLoad=false;
	
	/// <summary>
	/// Only entries 0, 1, 4 and 5 are saved and loaded by Set_JinDaoDan and Get_JinDaoDan.
	/// </summary>
	public static string[] JindenDao=new string[]{"hdjingdeng","hddaodan","ptjingdeng","ptdaodan","danqin","baohu"};
	
	public static string[] Ach_datas=new string[]{"ach1","ach2","ach3","ach4","ach5","ach6","ach7","ach8","ach9","ach10","ach11","ach12","ach13","ach14","ach15","ach16","ach17","ach18","ach19","ach20","ach21","ach22","ach23","ach24","ach25"};
	
	public static string[] carColor=new string[]{"c1","c2","c3","c4","c5","c6","c7","c8"};

	public static string topScore="topScore";
	
	public static string alldist="alds";
	
	public static string nit="nit";
	
	public static string Allovertake="Allovertake";
	
	public static string[] mapun=new string[]{"m1","m2","m3"};

	public static string Genuines="Genuine";

	public static string shiwan="shiwan";
	
	public static void SetGenuines()
	{
	PlayerPrefs.SetInt(Genuines,1);
		Debug.Log("-----------------------------------"+UI.Genuine);
		print("..............................................................................");
	}
	
	public static void GetGenuines()
	{
	 // Stays 0 until SetGenuines has stored 1.
	 UI.Genuine= PlayerPrefs.GetInt(Genuines);
		print("..............................................................................");
	}
	
	public static void GetShiwan()
	{

          UI.Shiwan=PlayerPrefs.GetInt(shiwan);
	}
	
	public static void SetShiwan()
	{
	   PlayerPrefs.SetInt(shiwan, 1);
	}
	
	
	public static void SetMapdate()
	{
		for(int i=0;i<15;i++)
		{
			PlayerPrefs.SetInt(mapdata[i], UI.mapdate[i]);
		}
		
	}
	
	
	public static void GetMapdate()
	{
		for(int i=0;i<15;i++)
		{
			UI.mapdate[i]=PlayerPrefs.GetInt(mapdata[i]);
		}
		
	}
	
	
	public static void SetAllOvertake()
	{
		
		PlayerPrefs.SetInt(Allovertake, MainScript.AllOvertake);
		
	}
	
	
	public static void GetAllOvertake()
	{
		MainScript.AllOvertake=PlayerPrefs.GetInt(Allovertake);
		
	}
	
	
	public static void SetAllNitNo()
	{
		
		PlayerPrefs.SetInt(nit, MainScript.NitNo);
		
		
	}
	
	
	public static void GetAllNitNo()
	{
		
		MainScript.NitNo=PlayerPrefs.GetInt(nit);
		
	}
	
	public static void SetAlldist()
	{
		
		// The cast truncates toward zero, so 1234.9 would be stored as 1234.
		PlayerPrefs.SetInt(alldist, (int)MainScript.AllDist);
		
	}
	
	
	public static void GetAlldist()
	{
		
		MainScript.AllDist=PlayerPrefs.GetInt(alldist);
		
		
	}
	
	
	
	public static void SetTeaching()
	{
		
		for(int i=0;i<Data.Teaching.Length;i++)
		{
			
			PlayerPrefs.SetInt(teach[i], 1);
			
		}
		
		
	}
	
	
	public static void GetTeaching()
	{
		for(int i=0;i<Data.Teaching.Length;i++)
		{
			
			Data.Teaching[i]=PlayerPrefs.GetInt(teach[i]);
			
		}
		
	}
	
	
	public static void SetCarUn()
	{
		for(int i=0;i<UI.Unlock.Length;i++)
		{
			// Flags are stored as 1 or 0 and read back as true for any nonzero value.
			PlayerPrefs.SetInt(carUn[i], UI.Unlock[i]?1:0);
			
		}
	}
	
	
	public static void GetCarUn()
	{
		for(int i=1;i<carUn.Length;i++)
		{
			
			UI.Unlock[i]=PlayerPrefs.GetInt(carUn[i])!=0;
			
		}
	}
	
	
	
	public static void SetGolds()
	{
	PlayerPrefs.SetInt(Golds, UI.Gold);
	}
	
	public static void GetGolds()
	{
	   // Loads only while Gold is still 0, so a nonzero amount already in memory is kept.
	   if(UI.Gold!=0)return;
	   UI.Gold=PlayerPrefs.GetInt(Golds);
	}
	
	public static void Set_Ach_data(int id,int ids)
	{
	    // id indexes Ach_datas, so it must be 0 to 24.
	    PlayerPrefs.SetInt(Ach_datas[id], ids);
	}
	
	public static void Get_Ach_data()
	{
	
	  for(int i=0;i<Ach_datas.Length;i++)
	  {
			// Same guard per achievement: only entries still 0 in memory are filled from prefs.
			if(MainScript.Ach_data[i]==0){MainScript.Ach_data[i]=PlayerPrefs.GetInt(Ach_datas[i]);}
		}	
	
	}
	
	
	public static void Set_carColor(int id,int colorid)
	{
	
	PlayerPrefs.SetInt(carColor[id],colorid);
	
	}
	
	public static void Get_carColor()
	{
		// Eight keys, so UI.car_current_color needs at least eight entries.
		for(int i=0;i<carColor.Length;i++)
			UI.car_current_color[i]=PlayerPrefs.GetInt(carColor[i]);
	}
	
	public static void Set_HigScore()
	{
	
	  PlayerPrefs.SetInt(topScore, MainScript.HigScore);
	
	}
	
	public static void Get_HigScore()
	{
	   MainScript.HigScore=PlayerPrefs.GetInt(topScore);
	
	}
	
	public static void Set_JinDaoDan()
	{
	   PlayerPrefs.SetInt(JindenDao[0],MainScript.hdjingdeng);
	   PlayerPrefs.SetInt(JindenDao[1],MainScript.hddaodan);
	   PlayerPrefs.SetInt(JindenDao[4],MainScript.danqiNo);
	   PlayerPrefs.SetInt(JindenDao[5],MainScript.baohuduNo);
	}
	
	public static void Get_JinDaoDan()
	{
	  MainScript.hdjingdeng=PlayerPrefs.GetInt(JindenDao[0]);
	  MainScript.hddaodan=PlayerPrefs.GetInt(JindenDao[1]);
	  MainScript.danqiNo=PlayerPrefs.GetInt(JindenDao[4]);
	  MainScript.baohuduNo=PlayerPrefs.GetInt(JindenDao[5]);
	}
	
	public static void Set_Ach_ShuJu(int id,int data)
	{
	   // Keys are "Ach" plus id, apart from the ach1 to ach25 keys; Get_Ach_ShuJu reads ids 0 to
	   // 24 into column 0 of Ach_Com_Data.
	   PlayerPrefs.SetInt("Ach"+id,data);
	}
	public static void Get_Ach_ShuJu()
	{
		for(int i=0;i<25;i++)
	    MainScript.Ach_Com_Data[i,0]=PlayerPrefs.GetInt("Ach"+i);	
	}
	
}
