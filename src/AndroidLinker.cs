/*
 * Connects Unity to the Android activity for paid messages and a few plain activity calls.
 * Create<T> builds one persistent GameObject named "Android" holding the concrete subclass. It
 * then registers that name through setLinker, sizes the per-message send-count array from
 * getMessageLen and loads the counts from PlayerPrefs. SendMessage marks a send as pending,
 * records thisMsgId, and then either finishes at once or asks the activity to send. The public
 * SuccessCallBack, FailCallBack and CancelCallBack run the subclass handler and clear the pending
 * flag. Create must run before anything that touches sendCount or me.
 */
using UnityEngine;

public abstract class AndroidLinker : MonoBehaviour
{
    public const byte PF_FREE = 0xfd;    // 免费版
    public const byte PF_EDITOR = 0xfe;        // 编辑器模式
    public const byte PF_ANDROID = 0xff;        // 通用平台
	
    public static AndroidLinker me;
    public static bool isFocus;
    private static GameObject android;

    // 移动运营商对应的平台类型
    public static byte platform;//初始化平台类型 PF_EDITOR编辑器 ,PF_FREE免费版

    /// <summary>
    /// Both are resolved on first use of the class, before Create runs, and activity is the target
    /// of every Java call below.
    /// </summary>
    static private AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    static public AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    static string objectName = "Android";
    static bool isSend = false;//是否正在发送计费指令
    /// <summary>
    /// One counter per message id, indexed by msgId. It counts successful sends and is mirrored in
    /// the PlayerPrefs keys "paypoint0", "paypoint1" and so on.
    /// </summary>
    static private int[] sendCount;
    public static int thisMsgId;
    void Awake()
    {
        me = this;
    }
	internal abstract bool SendMessageByOtherPlatform (byte platform, int msgId);
	internal abstract void SendSuccess (int msgId);
	internal abstract void SendFaild (int msgId);
	internal abstract void SendCancel (int msgId);
	internal abstract void GameResume ();
	internal abstract void GamePause ();
    public static void Create<T>(byte platform) where T : AndroidLinker
    {
        // A second call returns here, so the first platform and subclass stay in effect.
        if (android) // 防止重复初始化
            return;
        AndroidLinker.platform = platform;
        android = new GameObject(objectName);
        android.AddComponent<T>();
        // AddComponent runs the new component's Awake, so me is already set at this point.
        DontDestroyOnLoad(android);

        activity.Call("setLinker", objectName);
        sendCount = new int[activity.Call<int>("getMessageLen")];
        // A zero length from the activity falls back to ten slots, so the array is never empty.
        if (sendCount.Length < 1)
        {
            sendCount = new int[10];
            Debug.Log("Init message error !!! a missed method of the activity >> getMessageLen");
        }
        ReadSendCount();
    }
    public static bool IsSend()
    {
        return isSend;
    }
    public static bool CanSendMessage(int msgId)
    {
        // True only when the id is active, is not blocked by an earlier success and no other send
        // is pending.
        return (IsActiveMessage(msgId) && CanSendAgain(msgId) && !IsSend());
    }
    public static void SendMessage(int msgId)
    {
        Debug.Log("AndroidLinker SendMessage = " + msgId);
        // Checks the count and the pending flag but not IsActiveMessage; CanSendMessage combines
        // all three.
        if (!CanSendAgain(msgId))
        {
            Debug.Log("AndroidLinker !CanSend");
            return;
        }
        if (isSend)
        {
            Debug.Log("AndroidLinker isSend");
            return;
        }
        SetSend();
        thisMsgId = msgId;
        // On PF_FREE and PF_EDITOR, SuccessCallBack runs before SendMessage returns.
        if (!me.SendMessageByOtherPlatform(platform,msgId))
        {
			switch (platform)
			{
			case PF_FREE:
			case PF_EDITOR:
				me.SuccessCallBack();
				break;
			default:
			activity.Call("sendSDKMessage", msgId);
				break;
			}
        }
    }

    public static void ShowTop(int soc)
    {
        activity.Call("sendTop", soc);

    }

    public static void SetShowTop(int soc)
    {
        activity.Call("setSendScoreTop", soc);

    }
    public static void SetWinning()
    {
        activity.Call("sendWinning");
    }


    public static void showKefu()
    {
        activity.Call("ShowKeFu");
    }



    public static bool IsActiveMessage(int msgId)
    {
        // Id 0 is always active. Any other id becomes active only once id 0 can no longer be sent.
        // For example, if id 0 is not repeatable and sendCount[0] is 1, then id 5 is active.
        return (msgId == 0 || !CanSendAgain(0));
    }
    public static bool CanSendAgain(int msgId)
    {
        if (IsRepeat(msgId))
        {
            return true;
        }
        // A non-repeatable id can be sent until its first success, and nothing here resets the
        // count.
        return (sendCount[msgId] <= 0);
    }
    public static bool IsRepeat(int msgId)
    {
        return activity.Call<bool>("isRepeatMessage", msgId);
    }
    static private void SetSend()
    {
        isSend = true;
    }
    static private void FreeSend()
    {
        isSend = false;
    }
    private void SaveSendCount()
    {
        for (int i = 0; i < sendCount.Length; i++)
        {
            PlayerPrefs.SetInt("paypoint" + i, sendCount[i]);
        }
    }
    static public void ReadSendCount()
    {
        for (int i = 0; i < sendCount.Length; i++)
        {
            sendCount[i] = PlayerPrefs.GetInt("paypoint" + i, 0);
        }
    }
    public void SuccessCallBack()
    {
        Debug.Log("SuccessCallBack msgId = " + thisMsgId);
        SendSuccess(thisMsgId);
        // The subclass handler runs first, then the count goes up, all counts are written, and
        // only then can a new send start.
        sendCount[thisMsgId]++;
        SaveSendCount();
        FreeSend();
    }
    public void FailCallBack()
    {
        Debug.Log("FailCallBack msgId = " + thisMsgId);
        SendFaild(thisMsgId);
        // Failures and cancels leave the count unchanged, so the id stays sendable.
        FreeSend();
    }
    public void CancelCallBack()
    {
        Debug.Log("CancelCallBack msgId = " + thisMsgId);
        SendCancel(thisMsgId);
        FreeSend();
    }
    internal void OnResume()
    {
        isFocus = true;
        GameResume();
        Debug.Log("OnResume");
    }
    internal void OnPause()
    {
        isFocus = false;
        GamePause();
        Debug.Log("OnPause");
    }

    public static void MoreGame()
    {
    	activity.Call("moreGame");
    }
}
