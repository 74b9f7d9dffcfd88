/*
 * Drives one traffic car through a state machine kept in EnemyStart. OnEnable resets it to normal
 * driving. Trigger contacts then switch it: layer 11 knocks it aside, layer 10 launches it, and
 * layer 12 finishes it. The knocked and launched states pass to the finished state after just over
 * two seconds. The finished state adds to MainScript's overtake counters, saves the total through
 * LoadData and destroys the car. Update reads MainScript's static state every frame and does
 * nothing in G_STOP or G_SHOP.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	private const int E_PT = 0;
	private const int E_BZ = 1;
	private const int E_FC = 2;
	private const int E_END = 3;
	private const int E_SP = -1;
	private const int E_NULL = -2;
	private Transform MyTransform;
	public int EnemyStart;
	public int ID;
	private bool Left;
	private bool Ai;
	private float end_time;
	void Start () {
		MyTransform =transform;
			MyTransform.rotation = new Quaternion(0.7f,0,0,-0.7f);
	}
	/// <summary>
	/// Writes only on a real change and leaves end_time alone, so the timed states clear it
	/// themselves.
	/// </summary>
	void SwitchEnemyCarMoveStart(int str){
		if(EnemyStart!=str){
			EnemyStart = str;
		}
	}
	/// <summary>
	/// Runs on every enable, so a re-enabled car restarts in E_PT with a zero timer and its Ai
	/// latch cleared.
	/// </summary>
	void OnEnable(){
		EnemyStart = E_PT;
		end_time = 0;
		Ai = false;
				
		// Left records which side the car spawned on; a hit on layer 11 re-sets it from the
		// player's side so it flies away from the player.
		if(transform.position.x>0){
			Left = false;
		}else{
			Left = true;
		}
	}
	void OnTriggerEnter(Collider other){
		switch(other.gameObject.layer){
		  			case 11:
						// Example: a car at x 3 and the player at x 1 give Left false, so E_FC
						// yaws right and slides toward +x.
						if(transform.position.x > MainScript.mYcar.position.x){
							Left = false;
						}else{
							Left = true;
						}
						SwitchEnemyCarMoveStart(E_FC);
		  				break;
		  			case 12:
						SwitchEnemyCarMoveStart(E_END);
		  				break;
		  			case 10:
						SwitchEnemyCarMoveStart(E_BZ);
		  				break;
				}
	}
	// Update is called once per frame
	void Update () {
	  // G_STOP and G_SHOP freeze all traffic.
	  if((MainScript.GameStart == MainScript.G_STOP)||(MainScript.GameStart==MainScript.G_SHOP)){
				return;
			}
			switch(EnemyStart){
				
				case E_PT:
		  				if(MainScript.GameStart == MainScript.G_WIN){ //end
							MyTransform.Translate(Vector3.forward * Time.deltaTime * 50f,Space.World);
							return;
					  }
						if(MainScript.is_des){
						   MyTransform.Translate(Vector3.forward * Time.deltaTime * 50f,Space.World);
						}else{   
		  					// Cars scroll toward -z at the player's speed minus _moveSpeedMinMin,
		  					// e.g. 30 - 10 = 20 units a second. At that minimum they keep their z,
		  					// and the ID 6 step is skipped.
		  					if(MainScript._moveSpeed == MainScript._moveSpeedMinMin){
							 }else{
								
		  					// With lights off, an ID 6 car sets Ai once it is within 20 z units of
		  					// the player. It then eases its x toward the player's by deltaTime*0.5
		  					// each frame, and stays latched until the next enable.
		  					if(ID==6 && !MainScript.lights){
							     if(!Ai){

								    if(Mathf.Abs(MyTransform.position.z - MainScript.mYcar.position.z)<20){
									    Ai = true;
								    }
								 }
								 if(Ai){
							       MyTransform.position= Vector3.Lerp(transform.position,new Vector3 (MainScript.mYcar.position.x,MyTransform.position.y,MyTransform.position.z),Time.deltaTime *0.5f);
									 if(MyTransform.position.x<MainScript.mYcar.position.x){
										 MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,50,MyTransform.eulerAngles.z);
									 }else{
										 MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,-50,MyTransform.eulerAngles.z);
									 }
								 }
		  					}
		  						MyTransform.Translate(-Vector3.forward * Time.deltaTime * (MainScript._moveSpeed-MainScript._moveSpeedMinMin),Space.World);
		  					
		  					}
							// With lights on, cars within 4 units of the centre move outward at 5
							// units a second; a car at x 2 drifts toward +x until it reaches 4.
							if(MainScript.lights){
								if(Mathf.Abs(MyTransform.position.x)<4){
									if(MyTransform.position.x>0){
										MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,5,MyTransform.eulerAngles.z);
										MyTransform.Translate(-Vector3.left*Time.deltaTime*5,Space.World);
									}else{
										MyTransform.Translate(Vector3.left*Time.deltaTime*5,Space.World);
										MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,-5,MyTransform.eulerAngles.z);
									}		
								}else{
									MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,0,MyTransform.eulerAngles.z);
						}
							}else{
									MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,0,MyTransform.eulerAngles.z);
							}
						}
					
				    
					break;
				// Turns 3 degrees a frame while sliding sideways at last_sp and forward at a third
				// of that.
				case E_FC:
				   if(Left){
					   MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,MyTransform.eulerAngles.y-3,MyTransform.eulerAngles.z);
					   MyTransform.Translate(Vector3.left * Time.deltaTime*MainScript.last_sp,Space.World);
				   }else{
					   MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x,MyTransform.eulerAngles.y+3,MyTransform.eulerAngles.z);
			           MyTransform.Translate(-Vector3.left * Time.deltaTime*MainScript.last_sp,Space.World);
				   }
				  MyTransform.Translate(Vector3.forward * Time.deltaTime*MainScript.last_sp/3,Space.World);
					if (end_time > 2) {
						SwitchEnemyCarMoveStart (E_END);
						end_time = 0;
					} else {
						end_time += Time.deltaTime;
					}
					
					break;
				case E_BZ:
				  if(end_time > 2){
		  			SwitchEnemyCarMoveStart(E_END);
						end_time = 0;
				  }else{
					end_time += Time.deltaTime;
				  }
				   // Tumbles while rising 25 units a second, drifting sideways at 20 and back at a
				   // twentieth of the player's speed.
				   MyTransform.eulerAngles = new Vector3(MyTransform.eulerAngles.x+5,MyTransform.eulerAngles.y+3,MyTransform.eulerAngles.z+1);
				  MyTransform.Translate(Vector3.up * Time.deltaTime*25f,Space.World);
				   if(Left){
					   MyTransform.Translate(Vector3.left * Time.deltaTime*20f,Space.World);
				   }else{
			           MyTransform.Translate(-Vector3.left * Time.deltaTime*20f,Space.World);
				   }
				    MyTransform.Translate(-Vector3.forward * Time.deltaTime*MainScript._moveSpeed/20,Space.World);
					break;
				case E_NULL:
					break;
				case E_END:
					// Destroy removes the car after this frame, so each car adds to the counters
					// once.
					MainScript.Overtaking +=1;
					MainScript.Overtake +=1;
					MainScript.AllOvertake +=1;
					LoadData.SetAllOvertake();
					Destroy(gameObject);
					break;

			}
	}
}
