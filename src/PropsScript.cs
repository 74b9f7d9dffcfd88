/*
 * Declares two private integer fields, widthlight 25 and heightlight 15, with no behaviour.
 */
using UnityEngine;
public class PropsScript : MonoBehaviour {
	

	
	private int widthlight = 25;
	private int heightlight = 15;
}
