using UnityEngine;

public class Data : MonoBehaviour {
	
	public static int[] Teaching = new int[10];
	public static int[,] Task = new int[9,6];
	/// <summary>
	/// Entries appear to give the used task count per row of Task; none exceeds its 6 columns.
	/// </summary>
	public static int[] TaskLength = new int[]{5,5,3,3,6,5,5,1,1};
	void Start () {
		


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
