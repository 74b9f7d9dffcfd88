/*
 * Small MonoBehaviours for visual effects: timed self-destruction, texture scrolling on an
 * assigned material, spinning, and sprite-sheet animation. Each is driven from its own Update or
 * FixedUpdate, and some read static values from MainScript and UI.
 */
using UnityEngine;
public class baozhatexiao : MonoBehaviour
{
	//baoza爆炸显示预置物
	Transform MyTransform;
	public float time;
	float dltime;
	void Start ()
	{
		MyTransform=this.transform;
	}
	void Update ()
	{
		// Destroys the object once it has lived longer than time seconds, while drifting along
		// world -Z at half of MainScript._moveSpeed units per second.
		dltime+=Time.deltaTime;
		if(dltime>time)
		{
			Destroy(this.transform.gameObject);
		}
		MyTransform.Translate(-Vector3.forward*Time.deltaTime*MainScript._moveSpeed/2,Space.World);
	}
}

public class effectScript : MonoBehaviour {
	//特效删除
	private float time = 0.0f;
	public float deathTime;
		
	void Update () {
		time += Time.deltaTime;
		if (time >= deathTime) {
			Destroy (gameObject);
		}
	}
}

public class effect_UV_Script : MonoBehaviour {
	//从上而下光线条
	public Material m;
	float y = 0;
	void Start () {
	}

	void Update () {
		// Scrolls the vertical offset downward at one unit per second, jumping back to 1 after it
		// drops below 0.
		if (y < 0) {
			y = 1;	
		}
		y = y - Time.deltaTime;
		m.SetTextureOffset("_MainTex", new Vector2(1, y));
	}
}

public class effect_UV_Script02 : MonoBehaviour {
	public Material m;
	float x = 0;
	void Start () {
		
	}
	
	void Update () {
		// Scrolls horizontally at one unit per second and restarts at 0 once x reaches 0.99.
		if (x >= 0.99f) {
			x = 0;	
		}
		x += Time.deltaTime;
		m.SetTextureOffset("_MainTex", new Vector2(x, 1));
	}
}

public class guang : MonoBehaviour
{
	//人物光圈旋转
	Transform Mytransform;
	float x;
	void Start ()
	{
		Mytransform=this.transform;
	}
	
	void Update ()
	{
		x += Time.deltaTime*10;
		if(x>360)
		{
			x=0;
		}
		// Turns one degree about Y per frame, so the spin speed follows the frame rate.
		Mytransform.eulerAngles=new Vector3(Mytransform.eulerAngles.x, Mytransform.eulerAngles.y+1, Mytransform.eulerAngles.z);
	}
}

public class liug : MonoBehaviour
{
	//从下而上光条
	public Material m;
	float y = 0;
	void Start ()
	{
		
	}
	
	void Update ()
	{
		if (y < 0) {
			y = 1;	
		}
		// Scrolls upward at two units per second.
		y = y + Time.deltaTime*2;
		m.SetTextureOffset("_MainTex", new Vector2(1, y));
	}
}

/// <summary>
/// 地图序列动画处理脚本map animation script.
/// </summary>
public class mapAnimationScript : MonoBehaviour {
	
	public int colCount = 4;
	public int rowCount = 4;
	/** the row number that contain the animation */
	public int rowNumber;
	/** the col number that contain the animation */
	public int colNumber;
	/** the total cells of the animation */
	public int totalCells = 4;
	/** the speed of the animation */
	public int fps;
	
	private int lastindex = 0;
	public bool destroy = false;
	private Vector2 offset;
	private int startindex;
	void Start () {
		startindex = (int)(Time.time * fps);
	}
	
	void Update () {
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells,fps);
	}

	void SetSpriteAnimation(int colcount,int rowcount, int rownumber, int colnumber, int totalcells, int fpss) {
		
		float time = Time.time * fps;
		// Counts frames since Start, so each object begins at cell 0 regardless of when it was
		// spawned.
		int index = (int)time-startindex;
		index %= totalcells;
		if (destroy) {
			// With destroy set, lastindex follows the index until it reaches the last cell; the
			// object is destroyed when the index then wraps to 0, after one full pass.
			if(lastindex != totalcells - 1 && lastindex != index){
				lastindex = index;
			}
			if(lastindex == totalcells - 1 && index == 0){
				Destroy(this.gameObject);
			}
		}
		Vector2 size = new Vector2 (1f / colcount, 1f / rowcount);
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		// Rows count from the top of the texture: with a 4 by 4 grid, index 5 with zero rownumber
		// and colnumber gives uIndex 1, vIndex 1 and offset (0.25, 0.5).
		offset = new Vector2 ((uIndex + colnumber) * size.x, 1f - size.y - (vIndex + rownumber) * size.y);
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}
}

public class xuanzhuan : MonoBehaviour
{
	//飞机旋转 对应选中项 与对应ID，然后进入游戏以ID选择飞机

	public int carid;
	Transform Mytransform;
	void Start ()
	{
		Mytransform=this.transform;
	}

	void FixedUpdate ()
	{
		// Acts only while UI.MenuStar is 1; the selected plane spins about Z at 100 degrees per
		// second, and the others are reset to Y 40, Z 0.
		if(!(UI.MenuStar==1))
			return;
		if(carid==UI.CarID)
		{
			Mytransform.eulerAngles=new Vector3(Mytransform.eulerAngles.x, Mytransform.eulerAngles.y, Mytransform.eulerAngles.z+Time.fixedDeltaTime*100);
		}
		else
		{
			Mytransform.eulerAngles=new Vector3(Mytransform.eulerAngles.x, 40F, 0F);
		}
	}
}
