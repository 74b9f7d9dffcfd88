/*
 * Exposes three public boolean flags, speedUp, speedDow and Stop, with no behaviour.
 */
using UnityEngine;

public class SignScript : MonoBehaviour {
	
	public bool speedUp;
	public bool speedDow;
	public bool Stop;
	
}
