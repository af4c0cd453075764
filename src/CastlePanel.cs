/*
 * Shows one castle's health upgrade level and lock state from saved player preferences, and opens
 * the health upgrade popup for an unlocked castle.
 */
using UnityEngine;
using UnityEngine.UI;

public class CastlePanel : MonoBehaviour {

	public GameObject HealthUpgrade;

	public int CastleNum;
	public int HealthLevel;
	public Text HealthText;
	public bool Locked;

	public GameObject Lock;

	public int[] HealthCost = new int[]{200,300,500,800,1000};

	// Use this for initialization
	void Start () {
		Locked = true;
		// The castle is unlocked once the saved CastlesUnlocked value is at least CastleNum.
		if(PlayerPrefs.GetInt("CastlesUnlocked") >= CastleNum){
			Locked =false;
		}
		UpDateAllSpecs();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowUpgradePopu(){
		if(!Locked){
			UpDateAllSpecs();
			HealthUpgrade.SetActive(true);
			Upgrader HealthUp = HealthUpgrade.GetComponent<Upgrader>();
			// The popup reads this panel, so Castle must be set before UpdateValues runs.
			HealthUp.Castle = this;
			HealthUp.UpdateValues();
		}
	}

	public void UpDateAllSpecs(){
		if(!Locked){
			Lock.SetActive(false);
		}
		Debug.Log("HelathLevel"+PlayerPrefs.GetInt("CastleHealth"));
		HealthLevel = PlayerPrefs.GetInt("CastleHealth"+CastleNum.ToString(), 1);
		// Shows the level over HealthCost.Length + 1. Five costs at the default level 1 give
		// "1/6".
		HealthText.text = (HealthLevel.ToString())+"/"+(HealthCost.Length + 1).ToString();
	}
}
