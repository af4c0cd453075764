using UnityEngine;

/// <summary>
/// The castle of the active theme. Its health comes from the chosen castle's health level; a monster
/// that reaches its trigger stops there and attacks it, and at 0 health the level is lost.
/// </summary>
public class Castle : MonoBehaviour {

	public static Castle instance;
	public float[] HealthLevels;
	public float maxHealth;
	public float Health;

	void Awake () {
		instance = this;
		// Level L uses HealthLevels[L-1]; an unsaved level is level 1, as in the upgrade panels.
		int level = PlayerPrefs.GetInt("CastleHealth" + PlayerPrefs.GetInt("SelectedCastle").ToString(), 1);
		maxHealth = HealthLevels[level-1];
		Health = maxHealth;
	}

	void Update () {
		if(Health <= 0){
			GameManager.instance.gameState = GameState.Complete;
			GameManager.instance.GameOver.gameObject.SetActive(true);
			Time.timeScale = 0;
		}
	}

	void OnTriggerEnter(Collider Other){
		if(Other.transform.tag == "Enemy"){
			Enemy Attacker = Other.GetComponent<Enemy>();
			// Speed 0 also stops a Curer's search for patients.
			Attacker.Speed = 0;
			Attacker.State = Enemy.EnemyState.Attack;
			Attacker.ChangeAnim();
			Attacker.StartAttacking();
		}
	}
}
