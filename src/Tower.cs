using UnityEngine;
using System.Collections;

/// <summary>
/// Fires projectiles while active; damage and hit limits come from per-weapon levels saved in
/// PlayerPrefs, read once at start.
/// </summary>
public class Tower : MonoBehaviour
{

	public bool isActive;
	public bool Shooting;
	public Transform SpawnPos;
	public GameObject Bullet;
	public float[] fireRatesValues;
	[HideInInspector]
	public float FireRate = 1f;
	public float[] DamageValues;
	public int[] SpecialValues;
	public int WeaponNo = 1;
	public int attackLevel = 1;
	public int damageLevel = 1;
	public int specialLevel = 1;

	public AudioClip ShotSound;

	void Start ()
	{
	
		// Saved levels are 1-based and index the value arrays with level-1; a weapon never
		// saved is level 1.
		attackLevel = PlayerPrefs.GetInt ("WeaponAttack" + WeaponNo.ToString (), 1);
		damageLevel = PlayerPrefs.GetInt ("WeaponDamage" + WeaponNo.ToString (), 1);
		specialLevel = PlayerPrefs.GetInt ("WeaponSpecial" + WeaponNo.ToString (), 1);
		FireRate = fireRatesValues [attackLevel-1];
		SpawnPos = transform.FindChild ("BolletOrigin").transform;
	}
	
	
	void Update ()
	{
		
	}

	public void startShooting ()
	{
		// Shooting stays true until the coroutine loop exits, so calling this again while one is
		// running keeps that loop going and does not start a second coroutine.
		isActive = true;
		if (!Shooting) {
			StartCoroutine (Shoot ());
		}
	}

	public void stopShooting ()
	{
		isActive = false;
	}

	IEnumerator Shoot ()
	{
		while (isActive) {
			Shooting = true;

			if (AudioManager.instance) {
				AudioManager.instance.PlaySound (0, 1);
			}
			GameObject bul =
                    (GameObject)Instantiate (Bullet, SpawnPos.position,
			                         SpawnPos.rotation);

			// A prefab with a Rigidbody on its root is one projectile; otherwise every Bullet and
			// Rigidbody in its children gets the stats and the push along the parent's forward
			// axis.
			if (Bullet.GetComponent<Rigidbody>()) {
				bul.GetComponent<Bullet>().Damage = DamageValues[damageLevel-1];
				bul.GetComponent<Bullet>().maxHit = SpecialValues[specialLevel-1];
				bul.GetComponent<Rigidbody> ().AddForce (bul.transform.forward * 2000);
			}else{

				foreach(Bullet bull in bul.GetComponentsInChildren<Bullet>()){
					bull.Damage = DamageValues[damageLevel-1];
					bull.maxHit = SpecialValues[specialLevel-1];
				}
				foreach(Rigidbody rb in bul.GetComponentsInChildren<Rigidbody>()){
					rb.AddForce (bul.transform.forward * 2000);
				}
			}

			// Every shot waits FireRate seconds; without this wait the loop would spawn endlessly
			// within one frame.
			yield return new WaitForSeconds (FireRate);
		}
		// Reached only after stopShooting clears isActive and the current wait finishes; no shot
		// fires after the stop.
		Shooting = false;
	}
}
