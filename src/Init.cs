/*
 * Boot scene: sets GUI scale factors, loads saved values into static game state through LoadData,
 * creates the Android link, then loads Menu asynchronously while OnGUI draws a progress bar and a
 * spinning icon.
 */
using UnityEngine;
using System.Collections;

public class Init : MonoBehaviour {
	
	AsyncOperation async=null;
	float progress=0;
	GUISkin skin;
	
	Matrix4x4 oldMatrix;
	
	float ang=0;
	
	void Start () {
		skin=Resources.Load("Skin/LoadSkin") as GUISkin;
		// Ratios of device size to the reference size; OnGUI scales GUI.matrix by them so its
		// rects are in reference units.
		UI.autoScaleWidth=Screen.width/MainScript.ScreenWidth;
		UI.autoScaleHeight=Screen.height/MainScript.ScreenHeight;
		UI.autoScale=new Vector3(UI.autoScaleWidth, UI.autoScaleHeight, 1);
		LoadData.GetTeaching();
		LoadData.GetGenuines();
		LoadData.GetCarUn();
		LoadData.GetGolds();
		LoadData.Get_Ach_ShuJu();
		LoadData.Get_carColor();
		LoadData.Get_HigScore();
		LoadData.GetAlldist();
		LoadData.GetAllNitNo();
		LoadData.GetAllOvertake();
		LoadData.GetMapdate();
		LoadData.Get_JinDaoDan();
		LoadData.Get_Ach_data();
		LoadData.GetShiwan();
		AndroidLinker.Create<Android>(AndroidLinker.PF_ANDROID);
		StartCoroutine(this.loadScene());
	}
	
	void FixedUpdate () {
		
	
	}
	void Update () {

		// async is set in loadScene's first step, which StartCoroutine runs before Start returns,
		// so it exists by the first Update.
		progress=async.progress;
		ang+=5;
	
	}
	void OnGUI()
	{
		
		GUI.skin=skin;
		GUI.matrix*=Matrix4x4.Scale(UI.autoScale);
		GUI.Box(new Rect(0, 340, 480,140),string.Empty,"load1");		
		// The group clips the bar to 480*progress wide; progress 0.5 shows 240 units.
		GUI.BeginGroup(new Rect(0, 340, 480*progress,140));
		GUI.Box(new Rect(0,0,480,140),string.Empty,"load");
		GUI.EndGroup();
		
		// Saved and restored so the rotation applies only to the spinner box.
		oldMatrix=GUI.matrix;
		
		GUIUtility.RotateAroundPivot(ang,new Vector2(0.896f*Screen.width,0.9375f*Screen.height));
		GUI.Box(new Rect(0.792f*MainScript.ScreenWidth, 0.875f*MainScript.ScreenHeight, 0.208f*MainScript.ScreenWidth, 0.125f*MainScript.ScreenHeight),string.Empty,"0");
		GUI.matrix=oldMatrix;
	}
	
	IEnumerator loadScene()
	{
	
		async = Application.LoadLevelAsync("Menu");
		DontDestroyOnLoad (GameObject.Find("GameUI"));
		yield return async;
	}
	
	void OnDestroy () {
		 	
		skin=null;
		Resources.UnloadUnusedAssets ();
		print ("OnDestroy");
	}
}
