/*
 * Flies this object along world +z while spinning it; on hitting a layer-8 collider it sets
 * MainScript.muse, spawns baozha and destroys itself.
 */
using UnityEngine;

public class miss : MonoBehaviour {

	public GameObject baozha;
	private Transform MyTransform;

	void Start () {
		MyTransform = transform;
	}
	
	void OnTriggerEnter (Collider other) {

		if (other.gameObject.layer == 8)
		{
			MainScript.muse=true;
			// Spawn point keeps this object's x and z but fixes the height at 2.
			Instantiate(baozha,new Vector3(MyTransform.position.x,2,MyTransform.position.z),baozha.transform.rotation);
			Destroy(gameObject);
		}

	}
	void Update () {
		
		if(MyTransform.position.z>10)
		{
			Destroy(gameObject);
		}
		else
		{
			MyTransform.Translate (Vector3.forward*Time.deltaTime*50,Space.World);
		}
		
		// Adds 5 degrees of roll each frame, so spin speed follows the frame rate.
		MyTransform.eulerAngles=new Vector3(MyTransform.eulerAngles.x,MyTransform.eulerAngles.y,MyTransform.eulerAngles.z+5);
		
	}
}
