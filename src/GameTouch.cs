/*
 * Polls mouse or touch input into static arrays indexed by touch slot, so other scripts read one
 * shared snapshot per frame. Update calls OnUpdate, which stores each slot's state, raw screen
 * position and a copy with Y flipped to a top-left origin; unused Android slots are zeroed and
 * marked free. Start sets platform to ANDROID and stores the instance in me, so the mouse branch
 * runs only if platform is changed elsewhere.
 */
using UnityEngine;

public class GameTouch : MonoBehaviour {
	//--------------------------------------------------
	// 静态定义.
	public const byte COMPUTER = 0;   // 电脑
	public const byte ANDROID = 1;    // 安卓
	public const byte EDITOR = 2;     // 编辑器
	
	public const byte TOUCH_COUNT = 6;         // 最大触摸.
	
	// 触摸状态.
	public const byte TS_FREE = 0x00;   // 未触摸.
	public const byte TS_DOWN = 0x01;   // 当按下.
	public const byte TS_MOVE = 0x02;   // 当拖动.
	public const byte TS_HOLD = 0x03;   // 当按住.
	public const byte TS_UP   = 0x04;   // 当松开.
	
	// 鼠标键.
	private const byte MOUSE_LEFT   = 0;
	private const byte MOUSE_RIGHT  = 1;
	private const byte MOUSE_MIDDLE = 2;
	
	/// <summary>
	/// Each array has TOUCH_COUNT (6) slots, and slot i mirrors Input.touches[i].
	/// </summary>
	public static byte[] touchStates = new byte[TOUCH_COUNT];
	public static Vector3[] positions = new Vector3[TOUCH_COUNT];
	public static Vector2[] convertPositions = new Vector2[TOUCH_COUNT];
	
	public static GameTouch me;
	
	public static byte platform;	         // 当前平台.
	public static int touchCount = 0;	// 当前触摸数量.
	
	// 开始.
	void Start () {
		platform = ANDROID;
		me = this;
	}
	
	// 开始.
	public static void OnStart() {
		platform = ANDROID;
	}
	
	// 更新.
	public static void OnUpdate()
	{
		switch (platform)
	    {
		case COMPUTER:
		case EDITOR:
			touchCount=1;
			positions[0] = Input.mousePosition;
			touchStates[0] = GetTouchState(MOUSE_LEFT);
			// Flips Y against screen height: with height 480, a mouse at y 100 becomes 380.
			convertPositions[0]=new Vector2(positions[0].x,Screen.height-positions[0].y);
			break;
		case ANDROID:
			touchCount=Input.touchCount;
			for (int i=0; i< TOUCH_COUNT; ++i) {
				// Clearing to zero is what ContralGameObject.OnTouch uses to skip an empty slot.
				if (Input.touchCount <= 0 || i >= Input.touchCount)
		        {
					touchStates[i] = TS_FREE;
					positions[i] = Vector3.zero;
					convertPositions[i]=Vector2.zero;
				} else {
					touchStates[i] = GetTouchState(i);
					positions[i] = Input.touches[i].position;
					convertPositions[i]=new Vector2(positions[i].x,Screen.height-positions[i].y);
				}
			}
			break;
		}
	
      
 
	}
	
	void Update () {
	  OnUpdate();
	
	}
	
	// 当前手机或电脑是否有触摸.
	public static bool IsTouch() {
		switch (platform)
	    {
		case ANDROID:
			return Input.touchCount > 0;
		}
		// Off Android, the press state comes from slot 0, the only slot the mouse branch fills.
		return touchStates[0] != TS_FREE;
	}
	
	///获得当前帧的触摸状态.
	private static byte GetTouchState(int touchIndex)	{
		
		switch (platform)
		{
		case COMPUTER:
		case EDITOR:
			return GetTouchStateOfComputer(MOUSE_LEFT);
		case ANDROID:
			return GetTouchStateOfAndroid(touchIndex);
		}
		return TS_FREE;
	}
	
	/// 获得当前电脑触摸状态.
	private static byte GetTouchStateOfComputer(byte mouseButton)
	{
		// Order matters: in the press frame GetMouseButton is also true, so testing down first
		// yields TS_DOWN rather than TS_MOVE, and testing up before held yields TS_UP in the
		// release frame.
		if (Input.GetMouseButtonDown(mouseButton))   return TS_DOWN;
		if (Input.GetMouseButtonUp(mouseButton))     return TS_UP;
		if (Input.GetMouseButton(mouseButton))       return TS_MOVE;
		return TS_FREE;
	}
	
	/// 获得当前安卓触摸状态.
	private static byte GetTouchStateOfAndroid(int touchIndex)
	    {
		switch (Input.touches[touchIndex].phase)
		{
		case TouchPhase.Began:      return TS_DOWN;    // - A finger touched the screen.
		case TouchPhase.Moved:      return TS_MOVE;    // - A finger moved on the screen.
		case TouchPhase.Ended:      return TS_UP;      // - A finger was lifted from the screen. This is the final phase of a touch.
		case TouchPhase.Stationary: return TS_HOLD;    // - A finger is touching the screen but hasn't moved.
		}
		// TouchPhase.Canceled, or any phase not listed, maps to TS_FREE.
		return TS_FREE; 
	}

}
