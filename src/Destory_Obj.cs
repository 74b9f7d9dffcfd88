using UnityEngine;

public class Destory_Obj : MonoBehaviour {
	
	Transform MyTransform;
	public float time;

	float dltime;
	
	// Use this for initialization
	void Start () {
		
		MyTransform=transform;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		dltime+=Time.deltaTime;
		
	    // Destroy takes effect at the end of the frame, so the object still moves this frame.
	    if(dltime>time)Destroy(gameObject);
		
		// The object moves toward world -z at the shared game speed.
		MyTransform.Translate(-Vector3.forward*Time.deltaTime*MainScript._moveSpeed, Space.World);
	}
}
