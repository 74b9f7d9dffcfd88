/*
 * Keyboard test for a rigidbody whose center of mass is moved to its local origin. Holding W or S
 * pushes with force 3 along -up or up, and A or D sets the x velocity to 3 or -3.
 */
using UnityEngine;

public class Test : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{
		rigidbody.centerOfMass = new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.W))
		{
			print("s");
		}
	}
	void FixedUpdate()
	{
		if(Input.GetKey(KeyCode.W))
		{
			print("W");
			rigidbody.AddForce(-transform.up * 3);
		}
		if(Input.GetKey(KeyCode.S))
		{
			rigidbody.AddForce(transform.up * 3);
		}
		if(Input.GetKey(KeyCode.A))
		{
			// Assigning velocity replaces the motion from the forces above, and when A and D are
			// both held, D wins because it runs second.
			rigidbody.velocity = new Vector3(3,0,0);
		}
		if(Input.GetKey(KeyCode.D))
		{
			rigidbody.velocity = new Vector3(-3,0,0);
		}
	}
}
