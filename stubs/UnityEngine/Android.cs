// Stand-in for the Unity engine's Java bridge and for the game's Android activity, which takes the
// purchases (pay points) of the billing SDK. Nothing can be paid here: every purchase answers
// FailCallBack to the linker object. Only a test's own call may set another answer.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public virtual void Call(string methodName, params object[] args) { }
		public virtual T Call<T>(string methodName, params object[] args) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)AndroidActivity.current;
			return default(T);
		}
	}

	public class AndroidActivity : AndroidJavaObject
	{
		public static readonly AndroidActivity current = new AndroidActivity();
		// The answer to a purchase: unpaid.
		public static string answer = "FailCallBack";
		string linker;

		public override void Call(string methodName, params object[] args)
		{
			if (methodName == "setLinker") linker = (string)args[0];
			if (methodName != "sendSDKMessage") return;
			GameObject go = GameObject.Find(linker);
			if (go) go.SendMessage(answer);
		}

		public override T Call<T>(string methodName, params object[] args)
		{
			// Fourteen pay points; 0 and 5..9 can be bought once, the others again and again.
			if (methodName == "getMessageLen") return (T)(object)14;
			if (methodName == "isRepeatMessage") { int id = (int)args[0]; return (T)(object)(id != 0 && (id < 5 || id > 9)); }
			return default(T);
		}
	}
}
