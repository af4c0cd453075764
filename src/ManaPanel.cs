using UnityEngine;
using UnityEngine.UI;

public class ManaPanel : MonoBehaviour {

	public GameObject ManaUpgrade;

	// GameManager reads the level of mana 1 as "ManaLevel1".
	public int ManalNum = 1;
	public int ManaLevel;
	public Text ManaText;

	public int[] ManaCost = new int[]{200,300,500,800,1000};

	// Use this for initialization
	void Start () {
		UpDateAllSpecs();
	}

	public void ShowUpgradePopu(){
		UpDateAllSpecs();
		ManaUpgrade.SetActive(true);
		Upgrader ManaUp = ManaUpgrade.GetComponent<Upgrader>();
		ManaUp.Mana = this;
		ManaUp.UpdateValues();
	}

	public void UpDateAllSpecs(){
		// An unsaved level is level 1.
		ManaLevel = PlayerPrefs.GetInt("ManaLevel"+ManalNum.ToString(), 1);
		ManaText.text = (ManaLevel.ToString())+"/"+(ManaCost.Length + 1).ToString();
	}
}
