/*
 * Runs a play session. Awake reads the saved castle theme, weapon and mana level and registers the
 * instance. Start picks the music, enables the chosen weapon's tower and starts the waves. Each
 * frame, Update handles Escape for pausing, refills mana, refreshes the mana and castle HUD, and
 * turns mouse input into tower aiming and shooting or spell placement. Spells are chosen with
 * SpellButtonEvent, placed while the button is held and dropped on release, which spends mana and
 * rotates the spell queue. Gem-bought mana refills and level-completion unlocks are also handled
 * here.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Indexed by the saved SelectedWeapon minus one.
	/// </summary>
	public GameObject [] Weapons;
	public GameObject Aim;
	public bool isActive = false;
	public bool SpellSelected = false;

	[HideInInspector]
	public float ManaAmount = 100;
	public float manaSpeed = 1;
	[HideInInspector]
	public float manaPerSpell = 30;
	public int ActiveSpells = 3;
	public GameObject Bullet;
	public GUITexture [] SpellsGui;
	public GameObject [] SpellPrefabs;
	public GameObject SpellSpotPrefab;
	public GameObject SpellSpot;
	public bool SpotSelected;

	public static GameManager instance;
	/// <summary>
	/// Holds the spell buttons in order. DropSpell moves the button just used to the end.
	/// </summary>
	public List<SpellButton> SpellsQ = new List<SpellButton>();
	SpellType SpellToDrop;
	public LayerMask RaycastLayers;
	private int selectedWeapon;
	public GameObject Tower;
	private Tower TowerScript;
	public Button [] SpellButtons;
	private Transform SpawnPosRef;
	public Image ManaBar;
	public Image HealthBar;
	public GUIText HealthHUD;
	public int ManaLevel;
	public float[] ManaVaules;
	[HideInInspector]
	public float MaxMana;
	public GameObject introHelp;
	public GUITexture GameOver;
	public GameState gameState;
	public GameObject LCPnael;
	public GameObject PausePanel;
	public int CurrentLevel;
	public GameObject [] Themes;

	public Text manaText;
	public Text HealthText;

	public int[] requiredMana;
	/// <summary>
	/// Counts refills bought this session and picks the next cost from manaRefillCosts.
	/// </summary>
	int ManaRefillIndex=0;
	public int[] manaRefillCosts;
	public GameObject refillPopup;
	public GameObject StorePopup;
	public Text refillDiscription;
	public Text mTotalGemsText;

	public GameObject indArrow;
	public GameObject ManaPlusBtn;

	void Awake () {
		gameState = GameState.Active;
		ActivateCastle();

		selectedWeapon = PlayerPrefs.GetInt ("SelectedWeapon");
		ManaLevel = PlayerPrefs.GetInt ("ManaLevel1", 1);
		Debug.Log("Mana Level"+ManaLevel);
		// Mana level L starts with ManaVaules[L-1]; missing ManaLevel1 is level 1. MaxMana equals
		// starting mana, so a level begins full.
		ManaAmount = ManaVaules [ManaLevel-1];
		// Set in Awake so other scripts can reach it from their own Start.
		instance = this;
		MaxMana = ManaAmount;
		for(int i=0;i<SpellButtons.Length;i++){
			SpellsQ.Add(SpellButtons[i].GetComponent<SpellButton>());
		}
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.INGAME_page, 2);
		}


	}

	public void ActivateCastle(){
		for (int i=0;i<Themes.Length;i++){
			Themes[i].SetActive(false);
		}
		// SelectedCastle is 1-based, so a saved 2 shows Themes[1].
		Themes[PlayerPrefs.GetInt("SelectedCastle")-1].SetActive(true);
		Debug.Log("Theme Activated"+PlayerPrefs.GetInt("SelectedCastle"));
	}


	public void PauseGame(){
		// Pauses only when the level is neither complete nor already paused and the refill popup
		// is closed. A timeScale of 0 also stops mana refill and Invoke timers, because both run
		// on scaled time.
		if( Time.timeScale >= 0 && (gameState != GameState.Complete && gameState != GameState.Paused) && !refillPopup.activeInHierarchy){
			gameState = GameState.Paused;
			PausePanel.SetActive(true);

			Time.timeScale = 0;
		}
	}


	public void Resume(){
		Debug.Log("Resume1"+gameState);
		PausePanel.SetActive(false);
		gameState = GameState.Active;
		Time.timeScale = 1;
	}

	// Use this for initialization
	void Start () {
		// Starts with the plus button's animation off. Update turns it on while mana is below one
		// spell's cost.
		ManaPlusBtn.GetComponent<Animator>().enabled =false;

		CurrentLevel = WaveInfo.instance.Level;
		if (AudioManager.instance) {
			AudioManager.instance.MusicSource.Stop();
			int choice = 1;
			if(CurrentLevel > 2){
				// Integer Random.Range excludes the upper bound, so levels above 2 pick
				// AllMusic[1] or [2]. Levels 1 and 2 always use AllMusic[1].
				choice = UnityEngine.Random.Range(1,3);
			}
			AudioManager.instance.MusicSource.clip = AudioManager.instance.AllMusic[choice];
			AudioManager.instance.MusicSource.Play();
			AudioManager.instance.MusicSource.loop = true;
		}

		// Level 1 shows the help screen and sets the Paused state. That state blocks aiming and
		// shooting, but time is not frozen.
		if(CurrentLevel == 1){
			introHelp.SetActive(true);
			gameState = GameState.Paused;
		}

		StartCoroutine (BeginWaves ());
		Weapons[(selectedWeapon-1)].SetActive(true);
		// The tower is the Tower component found among the active weapon's children.
		Tower = Weapons[(selectedWeapon-1)].transform.GetComponentInChildren<Tower>().gameObject;
		TowerScript = Tower.GetComponent<Tower>();
		indArrow.SetActive(false);
	}

	IEnumerator BeginWaves(){
		yield return new WaitForSeconds (1f);
		GetComponent<WaveManager>().StartWaves();
	}

	void UpdateMana () {

		if (ManaAmount < MaxMana) {
			// Refills manaSpeed per second, for example 1 mana per second at manaSpeed 1, and
			// never goes above MaxMana.
			ManaAmount = Mathf.Clamp (ManaAmount + (Time.deltaTime *manaSpeed), 0, MaxMana);
		}
		// The number of spells the current mana covers, rounded down: 75 mana at 30 each gives 2.
		ActiveSpells = (int)(ManaAmount / manaPerSpell);
		// The plus button animates below one spell's mana and stops above it. At exactly that it
		// is left as it is.
		if(ManaPlusBtn.GetComponent<Animator>().enabled && ManaAmount > manaPerSpell){
			ManaPlusBtn.GetComponent<Animator>().enabled =false;

		}
	}
// Update is called once per frame
	void Update () {
		// Escape pauses when pausing is allowed. Otherwise it closes an open refill popup, or
		// resumes when the pause panel is showing.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Debug.Log("gameState:"+gameState);
			if( Time.timeScale >= 0 && (gameState != GameState.Complete && gameState != GameState.Paused) && !refillPopup.activeInHierarchy){
				PauseGame();
				Debug.Log("Pause");
			} else if(refillPopup.activeInHierarchy){
				closeRefill();
			}else if(PausePanel.activeInHierarchy){
				Resume();
				Debug.Log("Resume");
			}
		}
		UpdateMana ();
		if(ManaAmount < manaPerSpell){
			ManaPlusBtn.GetComponent<Animator>().enabled =true;
		}
		ManaBar.fillAmount = ManaAmount/MaxMana;
		HealthBar.fillAmount = Castle.instance.Health/Castle.instance.maxHealth;

		manaText.text = ((int)ManaAmount).ToString()+"/"+((int)MaxMana).ToString();
		HealthText.text = ((int)Castle.instance.Health).ToString()+"/"+((int)Castle.instance.maxHealth).ToString();
		// On press, a ray of up to 300 units against RaycastLayers starts shooting once, with
		// isActive guarding against a second start. If the tower is still shooting, delayShoot
		// retries after FireRate seconds.
		if(Input.GetMouseButtonDown(0) && !SpellSelected){
			RaycastHit Hit;
			Ray Ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(Ray,out Hit,300,RaycastLayers) && (gameState != GameState.Paused)){
			if(!TowerScript.Shooting){
				if(!isActive){
					Debug.Log("start Shooting");
					Tower.transform.LookAt(Aim.transform);
					Tower.SendMessage("startShooting");
				}
				isActive = true;
			}else{
				Invoke("delayShoot",TowerScript.FireRate);
			}
			}
		}
		// On release, shooting stops. If a spell and its spot were both chosen, the spell drops at
		// the marker's position and the marker is removed.
		if(Input.GetMouseButtonUp(0)){
			indArrow.SetActive(false);
			Tower.SendMessage("stopShooting");
			Debug.Log("Stop");
			isActive = false;
			if(SpellSelected && SpotSelected){
				//DropSpell.
				if(GameObject.FindWithTag("SpellSpot")){
					Destroy(GameObject.FindWithTag("SpellSpot").gameObject);
				}
				DropSpell(SpellSpot.transform.position,SpellToDrop);
				Destroy(SpellSpot);
				SpotSelected = false;
				if(AudioManager.instance){
					AudioManager.instance.PlaySound(1,2);
				}
			}
		}

		if(Input.GetMouseButton(0)){
			if(!SpawnPosRef){
				SpawnPosRef = Tower.GetComponent<Tower>().SpawnPos;
			}
			RaycastHit Hit;
			Ray Ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// While the button is held over Ground, Aim moves to the hit at tower height and the
			// tower turns to it. The arrow sits at SpawnPos height and faces the spawn point. When
			// a spell is selected, its marker follows the hit instead.
			if(Physics.Raycast(Ray,out Hit,300,RaycastLayers) && Hit.transform.tag == "Ground"){
				if(!SpellSelected && (gameState != GameState.Paused)){
					indArrow.SetActive(true);
					Aim.transform.position = new Vector3(Hit.point.x,Tower.transform.position.y,Hit.point.z);
					Tower.transform.LookAt(Aim.transform);
					indArrow.transform.position = new Vector3(Hit.point.x,this.SpawnPosRef.transform.position.y,Hit.point.z);
					Vector3 RelativePos = this.SpawnPosRef.transform.position - indArrow.transform.position;
					RelativePos = RelativePos.normalized;
					indArrow.transform.rotation = Quaternion.LookRotation(RelativePos);
				}else if(SpellSelected){
					SpellSpot.transform.position = Hit.point;
					SpotSelected = true;
				}
			}


		}
	}

	/// <summary>
	/// Keeps retrying every FireRate seconds while the button stays held, until the tower stops
	/// shooting.
	/// </summary>
	void delayShoot(){
		if(Input.GetMouseButton(0)){
			if(!TowerScript.Shooting){
				if(!isActive){
					Debug.Log("start Shooting");
					Tower.transform.LookAt(Aim.transform);
					Tower.SendMessage("startShooting");
				}
				isActive = true;
			}else{
				Invoke("delayShoot",TowerScript.FireRate);
			}
		}
	}

	bool SelectingSpells(){
		for(int i=0;i<SpellsGui.Length;i++){
			// True when the mouse lies inside any spell GUI rectangle.
			if(SpellsGui[i].GetScreenRect().Contains(Input.mousePosition)){
				return true;
			}
		}
		return false;
	}

	void DropSpell(Vector3 Pos, SpellType Type){
		// The cost comes from requiredMana indexed by spell type, clamped at 0. With 100 mana and
		// a cost of 30, 70 is left.
		ManaAmount = Mathf.Clamp(ManaAmount-requiredMana[(int)Type],0,MaxMana);
		Instantiate(SpellPrefabs[(int)Type],Pos,Quaternion.identity);
		SpellSelected = false;
		// Resets the first button of this type so it refills, then moves it to the end of the
		// queue. The break ends the loop right after the list is changed.
		for(int i=0;i<SpellsQ.Count;i++){
			if(SpellsQ[i].Type == Type){
				SpellButton SelectedSpell = SpellsQ[i];
				SpellsQ[i].ring.fillAmount = 0;
				SpellsQ[i].isFilled =false;
				SpellsQ[i].startFilling();
				SpellsQ[i].SendMessage("startFilling");
				SpellsQ.Remove(SpellsQ[i]);
				SpellsQ.Add(SelectedSpell);
				break;
			}
		}
		
	}

	public void LevelComplete(){
		
		LCPnael.SetActive(true);
		// Opens the next level, never lowering what is open.
		PlayerPrefs.SetInt("LevelsUnlocked", Mathf.Max(PlayerPrefs.GetInt("LevelsUnlocked", 1), CurrentLevel + 1));
	}


	public void SpellButtonEvent(Button spell){
		SpellButton S = spell.GetComponent<SpellButton>();
		// Only a button that is both active and filled can start spell placement.
		if( S.isActive & S.isFilled){
			Debug.Log(""+spell.name);
			isActive =false;
			SpellSelected = true;
			// This marker is moved by Update while the button is held and destroyed when the spell
			// is dropped.
			SpellSpot = Instantiate(SpellSpotPrefab) as GameObject;
			SpellToDrop = S.Type;
			Debug.Log("Selected"+S.Type);
		}

	}

	public void openRefill(){
		refillPopup.SetActive(true);
		// Once every listed cost has been bought, the last cost repeats. With three costs, index 3
		// becomes 2.
		if(ManaRefillIndex >= manaRefillCosts.Length){
			ManaRefillIndex = manaRefillCosts.Length-1;
		}
		refillDiscription.text = "Refill mana for "+manaRefillCosts[ManaRefillIndex].ToString()+" Gems";
		mTotalGemsText.text = PlayerPrefs.GetInt("TotalGems").ToString();
		// Time is frozen while the popup is open. closeRefill and a successful refill set it back
		// to 1.
		Time.timeScale =0;
	}

	public void closeRefill(){
		refillPopup.SetActive(false);
		Time.timeScale =1;
	}

	public void RefillMana(){
		int TotalGems = PlayerPrefs.GetInt("TotalGems");
		// If there are enough gems, they are deducted and saved, mana is filled and the next
		// refill costs more. Otherwise the store opens instead.
		if(TotalGems >= manaRefillCosts[ManaRefillIndex]){
			TotalGems -=manaRefillCosts[ManaRefillIndex];
			PlayerPrefs.SetInt("TotalGems",TotalGems);
			ManaAmount = MaxMana;
			ManaRefillIndex++;
			refillPopup.SetActive(false);
			Time.timeScale =1;
		}else{
			refillPopup.SetActive(false);
			StorePopup.SetActive(true);
			Debug.Log("Not Enough Gems");
		}
	}
}
