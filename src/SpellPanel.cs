using UnityEngine;
using UnityEngine.UI;

public class SpellPanel : MonoBehaviour {

	public GameObject StrenghtUpgrade;

	public int SpellNum;
	public int StrenghtLevel;
	public Text StrenghtText;
	public bool Locked;

	public GameObject Lock;

	public int[] StrenghtCost = new int[]{200,300,500,800,1000};

	// Use this for initialization
	void Start () {
		Locked = true;
		// Unlocked once the saved SpellsUnlocked count reaches SpellNum.
		if(PlayerPrefs.GetInt("SpellsUnlocked") >= SpellNum){
			Locked =false;
		}
		UpDateAllSpecs();
	}

	/// <summary>
	/// Locked spells open no upgrade popup.
	/// </summary>
	public void ShowUpgradePopu(){
		if(!Locked){
			UpDateAllSpecs();
			StrenghtUpgrade.SetActive(true);
			Upgrader StrenghtUp = StrenghtUpgrade.GetComponent<Upgrader>();
			StrenghtUp.Spell = this;
			StrenghtUp.UpdateValues();
		}
	}

	public void UpDateAllSpecs(){
		if(!Locked){
			Lock.SetActive(false);
		}
		// An unsaved level is level 1.
		StrenghtLevel = PlayerPrefs.GetInt("SpellStrenght"+SpellNum.ToString(), 1);
		StrenghtText.text = (StrenghtLevel.ToString())+"/"+(StrenghtCost.Length + 1).ToString();
	}
}
