/*
 * Base enemy behaviour. It takes its health from the difficulty level, moves forward with a
 * camera-facing health bar, handles death, and attacks the castle on a timer. Subclasses override
 * the virtual Start and Update.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	/// <summary>
	/// The values double as Animator CurrentAnim integers: Move 0, Attack 1, Dead 2.
	/// </summary>
	public enum EnemyState{
		Move,
		Attack,
		Dead
	};
	public EnemyState State;
	public Animator Anim;
	public float[] HealthLevels;
	public float maxHealth;
	public GameObject HealthParent;
	public GameObject HealthBarProgress;
	public bool Dead = false;
	public int HitSound =0;

	public float Speed=3;
	public float Health = 3;
	public float Strength = 0.1f;
	public float attackRate = 1;



	// Use this for initialization
	protected virtual void Start () {
		// DifLevel is 1-based, so DifLevel 2 reads HealthLevels[1]. maxHealth matches it, so the
		// bar starts full.
		Health = HealthLevels[WaveInfo.instance.DifLevel-1];
		maxHealth = Health;
		Anim = GetComponent<Animator>();
		State = EnemyState.Move;
	}

	public void ChangeAnim () {
		Anim.SetInteger("CurrentAnim",(int)State);
		Debug.Log("Change Anim");
	}

	public void updateHealthBar(){
		// Scales the bar's x by the remaining fraction. 1.5 of 3 gives 0.5.
		HealthBarProgress.transform.localScale = new Vector3(Health/maxHealth,1,1);
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		if(!Dead){
			transform.Translate(transform.forward * Time.deltaTime*Speed);
			HealthParent.transform.LookAt(Camera.main.transform);
		}
		if(Health <= 0){
			// The collider is disabled so bullets stop hitting the enemy. The object is removed
			// 1.5 seconds later while the death animation plays.
			base.GetComponent<BoxCollider>().enabled = false;
			Destroy(this.gameObject,1.5f);
			Dead= true;
			HealthParent.SetActive(false);
			Anim.SetInteger("CurrentAnim",(int)EnemyState.Dead);
		}
	}

	public void StartAttacking(){
		// Attack runs every second after a one-second delay. It removes Strength from castle
		// health, clamped at 0.
		InvokeRepeating("Attack",1,1);
	}

	public void IamDead(){

	}


	void Attack(){
		if (Health > 0) {
			Castle.instance.Health = Mathf.Clamp (Castle.instance.Health - Strength, 0, Castle.instance.maxHealth);
		}
	}

	public virtual void GotHit(){
		Anim.SetInteger("CurrentAnim",(int)State);
	}
}
