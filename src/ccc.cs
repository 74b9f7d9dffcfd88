using UnityEngine;

public class ccc : MonoBehaviour {
	
	

	public GameObject ga;
	
	// Use this for initialization
	void Start () {
			for (int i = 0; i<10; i++)
		{
			// Every copy is placed at the template's own position and rotation, so all ten
			// overlap.
			Instantiate (ga, ga.transform.position, ga.transform.rotation);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
