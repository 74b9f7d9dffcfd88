/*
 * Scrolls a pickup toward -z at MainScript._moveSpeed while the game is in G_START, and hides it
 * on touching layer 11 or 12. Items with ID 2 also spin one degree a frame. When the magnet flag
 * is on outside is_des and they pass z -45, they stop scrolling and ease toward the player car.
 */
using UnityEngine;

public class Daoju : MonoBehaviour {

	public int ID;
	private Transform MyTransform;
	private bool moveto;
	void OnTriggerEnter(Collider other){
		if(other.gameObject.layer==12){
			gameObject.SetActiveRecursively(false);
		}
		if(other.gameObject.layer==11){
			gameObject.SetActiveRecursively(false);
			moveto = false;
		}
	}
	
	void Start () {
		MyTransform = transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(MainScript.GameStart==MainScript.G_START){
			if(ID == 2){
				if(!moveto){
					if(MainScript.Magnet && !MainScript.is_des){
						if(MyTransform.position.z<-45){
							moveto = true;
						}
					}

						MyTransform.Translate(-Vector3.forward*Time.deltaTime*MainScript._moveSpeed,Space.World);
					
				}else{
					// A t of deltaTime*5 closes about 5% of the remaining gap per frame at 100
					// fps, so the item approaches the car without overshooting.
					MyTransform.position= Vector3.Lerp(transform.position,MainScript.mYcar.position,Time.deltaTime *5f);
				}

			}else{
				MyTransform.Translate(-Vector3.forward*Time.deltaTime*MainScript._moveSpeed,Space.World );
			}
			switch(ID){
				case -1:
					
					break;
				case 1:
					break;
				case 2:
					MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,MyTransform.eulerAngles.y+1,MyTransform.eulerAngles.z);
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					break;
				case 6:
					break;
				case 7:
					break;
				case 8:
					break;
				case 9:
					break;
				case 10:
					break;
			}

		}
	}
}
