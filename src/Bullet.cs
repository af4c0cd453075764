/*
 * Damages each enemy this projectile passes through, plays that enemy's hit sound and hit
 * animation, and removes the projectile after 4 seconds or once it reaches maxHit hits.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	[HideInInspector]
	public int hitCount=0;
	public int maxHit = 2;
	public float Damage = 0.5f;
	// Use this for initialization
	void Start () {
		Destroy(this.gameObject,4);
	}
	
	// Update is called once per frame
	void Update () {
		if(hitCount == maxHit){
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter(Collider Other){

		if(Other.transform.tag == "Enemy"){
			Enemy ThisEnemy = Other.GetComponent<Enemy>();
			hitCount++;
			// Each hit deals Damage divided by the hit number. With 0.5, the first enemy loses 0.5
			// and the second 0.25. The clamp keeps health between 0 and maxHealth.
			ThisEnemy.Health = Mathf.Clamp(ThisEnemy.Health - Damage/hitCount,0,ThisEnemy.maxHealth);
			//SoundPlaying
			if(ThisEnemy.HitSound > 0){
				Debug.Log("PlayHitSound");
				if(ThisEnemy.HitSound == 2){
					if(AudioManager.instance){
					AudioManager.instance.PlaySound(ThisEnemy.HitSound,4);
					}
					
				}else{
					if(AudioManager.instance){
						AudioManager.instance.PlaySound(ThisEnemy.HitSound,3);
					}
				}

			}
			//UpdateHealth
			ThisEnemy.updateHealthBar();
			if(ThisEnemy.Health>0){
				ThisEnemy.Anim.SetTrigger("Hit");
			}
		}
	}
}
