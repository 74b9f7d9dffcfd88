/*
 * Turns purchase message ids 0 to 13 into in-game rewards for the AndroidLinker base class.
 * SendSuccess changes static fields on UI and MainScript and calls the matching LoadData setter
 * after each change. SendFaild and SendCancel act only on id 2. Returning false from
 * SendMessageByOtherPlatform leaves every send to the base class's own platform switch.
 */
using UnityEngine;

public class Android : AndroidLinker
{
    // 三个移动运营商对应的平台类型
    public const byte PF_UNICOM = 0;
    public const byte PF_CT = 1;
    public const byte PF_CMCC_MM = 2;
    public const byte PF_MOPO = 3;
	
	/// <summary>
	/// False makes AndroidLinker.SendMessage fall through to its switch. PF_FREE and PF_EDITOR
	/// succeed at once, and other platforms call the activity's "sendSDKMessage".
	/// </summary>
	internal override bool SendMessageByOtherPlatform(byte platform, int msgId)
	{
		return false;
	}
	public const int VAR_PAYPOING_0 = 0;
	public const int VAR_PAYPOING_1 = 1;
	
	public const int VAR_PAYPOING_2 = 2;
	
	public const int VAR_PAYPOING_3 = 3;
	public const int VAR_PAYPOING_4 = 4;
	
	public const int VAR_PAYPOING_5 = 5;
	
	public const int VAR_PAYPOING_6 = 6;
	public const int VAR_PAYPOING_7 = 7;
	
	public const int VAR_PAYPOING_8 = 8;
	
	public const int VAR_PAYPOING_9 = 9;
	
	public const int VAR_PAYPOING_10 = 10;
	public const int VAR_PAYPOING_11 = 11;
	public const int VAR_PAYPOING_12 = 12;
	public const int VAR_PAYPOING_13 = 13;
	
	/// <summary>
	/// Reached from SuccessCallBack with thisMsgId, before the base class increments and saves the
	/// send count for that id.
	/// </summary>
	internal override void SendSuccess (int msgId)
	{
		Debug.Log("SendSuccess msgId = " + msgId);
		switch (msgId)
		{
			case VAR_PAYPOING_0:
				UI.Genuine = 1;
				LoadData.SetGenuines();
			print("---------------------------------------------------------------------------");
				break;
			case VAR_PAYPOING_1:
				// Id 1 adds 5 to each of four counters, and one Set_JinDaoDan call then covers all
				// of them.
				MainScript.danqiNo += 5;
				MainScript.hdjingdeng += 5;
				MainScript.hddaodan += 5;
				MainScript.baohuduNo += 5;
				LoadData.Set_JinDaoDan();
			
			Debug.Log("-----------------------------------"+UI.Genuine);
                
				break;
			case VAR_PAYPOING_2:
				// Success sets fuhuiindex to 1 and failure or cancel sets it to 2, so the two
				// outcomes leave different values.
				MainScript.fuhuiindex = 1;
				break;
				
			
			case VAR_PAYPOING_3:
				MainScript.baohuduNo += 2;
				LoadData.Set_JinDaoDan();
				break;
			case VAR_PAYPOING_4:
				MainScript.danqiNo += 2;
				LoadData.Set_JinDaoDan();
				break;
			case VAR_PAYPOING_5:
				// Ids 5 to 9 unlock slot id - 2 and set achievement slot id + 4. For example, id 7
				// gives Unlock[5] and Ach_data[11]. Only ids 5 and 9 also add gold.
				UI.Unlock[3] = true;
				LoadData.SetCarUn();
				UI.Gold += 3000;
				LoadData.SetGolds();
				MainScript.Ach_data[9] = 1;
				LoadData.Set_Ach_data (9, 1);
				break;
			case VAR_PAYPOING_6:
				UI.Unlock[4] = true;
				LoadData.SetCarUn();
			
				MainScript.Ach_data[10]= 1;
				LoadData.Set_Ach_data (10, 1);
				break;
			case VAR_PAYPOING_7:
				UI.Unlock[5] = true;
				LoadData.SetCarUn();
				
				MainScript.Ach_data[11]= 1;
				LoadData.Set_Ach_data (11, 1);
				break;
			case VAR_PAYPOING_8:
				UI.Unlock[6] = true;
				LoadData.SetCarUn();
			
				MainScript.Ach_data[12]= 1;
				LoadData.Set_Ach_data (12, 1);
				break;
			
			case VAR_PAYPOING_9:
				UI.Unlock[7] = true;
				LoadData.SetCarUn();
				UI.Gold += 20000;
				LoadData.SetGolds();
				MainScript.Ach_data[13]= 1;
				LoadData.Set_Ach_data (13, 1);
				MainScript.baohuduNo += 2;
				MainScript.danqiNo += 2;
				LoadData.Set_JinDaoDan();
				break;
			case VAR_PAYPOING_10:
				// Ids 10 to 13 only add gold: 5000, 12000, 35000 and 80000.
				UI.Gold += 5000;
				LoadData.SetGolds();
				break;
			case VAR_PAYPOING_11:
				UI.Gold += 12000;
				LoadData.SetGolds();
				break;
			case VAR_PAYPOING_12:
				UI.Gold += 35000;
				LoadData.SetGolds();
				break;
			case VAR_PAYPOING_13:
				UI.Gold += 80000;
				LoadData.SetGolds();
				break;
			default:
				break;
		}
		// Runs for every id, including ids outside 0 to 13 that reach default.
		UI.zhangdan = true;
	}
	internal override void SendFaild (int msgId)
	{
		// Only id 2 has any effect here; every other id, listed or not, leaves state unchanged.
		switch (msgId)
		{
			case VAR_PAYPOING_0:
				break;
			case VAR_PAYPOING_1:
				break;
			case VAR_PAYPOING_2:
				MainScript.fuhuiindex = 2;
				break;
			
			case VAR_PAYPOING_3:
			case VAR_PAYPOING_4:
			case VAR_PAYPOING_5:
			case VAR_PAYPOING_6:
				break;
			case VAR_PAYPOING_7:
				break;
			case VAR_PAYPOING_8:
				break;
			default:
				break;
		}
		
	}
	internal override void SendCancel (int msgId)
	{
		// A cancel is handled exactly like a failure, so a cancelled id 2 also sets fuhuiindex to
		// 2.
		SendFaild (msgId);
	}
	/// <summary>
	/// Called from AndroidLinker.OnResume and OnPause after isFocus has been updated.
	/// </summary>
	internal override void GameResume ()
	{
		
    }
	internal override void GamePause ()
	{
		
    }
}
