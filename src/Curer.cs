/*
 * An enemy that looks for another hurt enemy, walks to it and restores it to full health, and
 * otherwise just walks forward. FindPatient runs every half second and again after each finished
 * or dropped mission, setting Patient and onMission. Update either chases that patient or
 * advances. It handles its own death the same way Enemy does, because it does not call the base
 * Update.
 */
using UnityEngine;

public class Curer : Enemy {

	public Transform Patient;
	public float HealthtoAdd = 0.5f;
	GameObject [] Enemies;
	public bool onMission = false;
	public GameObject HealEffect;

	protected override void Start () {
		InvokeRepeating("FindPatient",0.5f,0.5f);
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update () {
		if(!Dead){

			if(onMission){
				if(Patient){
					Enemy CurPatient = Patient.GetComponent<Enemy>();
					if(CurPatient.Health < CurPatient.maxHealth){
						// Moves at its own Speed toward the patient and keeps facing it until it
						// is close enough to heal.
						transform.position = Vector3.MoveTowards(transform.position,Patient.position,Time.deltaTime*Speed);
						transform.LookAt(Patient);
						// Heals once within 3 units. The effect is parented to the patient so it
						// follows it, health is set to max, the bar is refreshed, and a new search
						// starts.
						if(Vector3.Distance(transform.position,Patient.position) < 3){
							GameObject Heal = Instantiate(HealEffect,Patient.position,Quaternion.identity) as GameObject;
							Heal.transform.parent = Patient.transform;
							CurPatient.Health = (CurPatient.maxHealth);
							CurPatient.updateHealthBar();
							Patient = null;
							onMission = false;
							FindPatient();
						}
						
					}else{
						onMission = false;
						Patient = null;
						FindPatient();
					}
				}else{
					FindPatient();
					onMission = false;
				}
			}else{
				transform.rotation =Quaternion.identity;
				transform.Translate(transform.forward * Time.deltaTime*Speed);
			}
		}
		if(Health <= 0){
			base.GetComponent<BoxCollider>().enabled = false;
			Destroy(this.gameObject,1.5f);
			Dead= true;
					HealthParent.SetActive(false);
					Anim.SetInteger("CurrentAnim",(int)EnemyState.Dead);
		}
	}

	bool FindPatient(){
		// With one enemy or fewer in the scene there is nobody else to heal.
		if(GameObject.FindGameObjectsWithTag("Enemy").Length <= 1){
			return onMission = false;
		}
		if(!onMission && Speed >0){
			Enemies = GameObject.FindGameObjectsWithTag("Enemy");
			if(Enemies != null && Enemies.Length >0){
				// Random.Range with ints excludes the upper bound, so the index always falls
				// inside the array.
				int ind = Random.Range(0,Enemies.Length);
				if(Enemies[ind] == null){
					FindPatient();
					return onMission = false;
				}
				Patient = Enemies[ind].transform;
				// An enemy at exactly this position is treated as this Curer itself, so the search
				// is repeated.
				if(Patient.transform.position == this.transform.position){
					FindPatient();
					return onMission;
				}
				Enemy CheckHealth = Patient.GetComponent<Enemy>();
				if(CheckHealth){
					if(CheckHealth.Health < CheckHealth.maxHealth){
						onMission = true;
					}else{
						onMission = false;
						Patient = null;
						return onMission;
					}
				}
			}else{
				onMission = false;
			}
			
		}return onMission;
	}


}
