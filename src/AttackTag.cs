using UnityEngine;

/// <summary>
/// Trigger callbacks fire only if this object or the other has a collider marked as trigger.
/// </summary>
public class AttackTag : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay( Collider other){
	}
	
	void OnTriggerExit(Collider other){
	}
}
