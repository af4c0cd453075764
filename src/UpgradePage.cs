/*
 * Runs the upgrade menu scene. On load it works out weapon, castle and spell unlock counts and a
 * skill rank from the saved LevelsUnlocked value, writes the counts to PlayerPrefs, fills the
 * labels and opens the weapons panel. ShowPanel hides every panel through ResetAll and then shows
 * one. The static PopupActive flag blocks panel switching and the Escape exit while an upgrade
 * popup is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradePage : MonoBehaviour
{
	public Text PlayerName;

	public Text TotalCoinsText;
	public Text TotalGemsText;
	public GameObject WeaponsPanel;
	public GameObject CastlePanel;
	public GameObject SpellsPanel;
	public GameObject ManaPanel;
	public Sprite[] MenuSymbol;
	public Image MenuSymbolImg;

	public Sprite[] WeaponBtnSprite;
	public Sprite[] CastleBtnSprite;
	public Sprite[] SpellBtnSprite;
	public Sprite[] ManaBtnSPrite;

	public Image WeaponBtn;
	public Image CastleBtn;
	public Image SpellBtn;
	public Image ManaBtn;
	public Text levelText;
	public Text SkillText;


	public static int SelectedWeapon;

	public static int SelectedCastle;

	int skillLevel;

	/// <summary>
	/// Static, so it outlives this component and is shared with Upgrader, which sets it when a
	/// popup opens and clears it on close.
	/// </summary>
	public static bool PopupActive;

	void Awake ()
	{
		// Cleared on each load so a flag left true from an earlier scene cannot lock panel
		// switching and Escape.
		PopupActive = false;
		// The counts are recomputed and overwritten on every load, not only raised; e.g.
		// LevelsUnlocked 10 gives 2 weapons, 2 castles and 7 spells.
		if (PlayerPrefs.GetInt ("LevelsUnlocked") >= 9 && PlayerPrefs.GetInt ("LevelsUnlocked") < 13) {
			PlayerPrefs.SetInt ("WeaponsUnlocked", 2);
		}else if(PlayerPrefs.GetInt ("LevelsUnlocked") >= 13){
			PlayerPrefs.SetInt ("WeaponsUnlocked", 3);
			Debug.Log ("newWeapon");
		}else {
			PlayerPrefs.SetInt ("WeaponsUnlocked", 1);
		}
		Debug.Log ("Unlocked weapons :" + PlayerPrefs.GetInt ("WeaponsUnlocked"));


		if (PlayerPrefs.GetInt ("LevelsUnlocked") >= 6 && PlayerPrefs.GetInt ("LevelsUnlocked") < 15) {
			PlayerPrefs.SetInt ("CastlesUnlocked", 2);
		}else if(PlayerPrefs.GetInt ("LevelsUnlocked") >= 15){
			PlayerPrefs.SetInt ("CastlesUnlocked", 3);
		}else {
			PlayerPrefs.SetInt ("CastlesUnlocked", 1);
		}


		if (PlayerPrefs.GetInt ("LevelsUnlocked") >= 13) {
			PlayerPrefs.SetInt ("SpellsUnlocked", 8);
		}else if(PlayerPrefs.GetInt ("LevelsUnlocked") >= 10 && PlayerPrefs.GetInt ("LevelsUnlocked") < 13){
			PlayerPrefs.SetInt ("SpellsUnlocked", 7);
		}else if(PlayerPrefs.GetInt ("LevelsUnlocked") >= 6 && PlayerPrefs.GetInt ("LevelsUnlocked") < 10){
			PlayerPrefs.SetInt ("SpellsUnlocked", 6);
		}else if(PlayerPrefs.GetInt ("LevelsUnlocked") >= 4 && PlayerPrefs.GetInt ("LevelsUnlocked") < 6){
			PlayerPrefs.SetInt ("SpellsUnlocked", 5);
		}else if(PlayerPrefs.GetInt ("LevelsUnlocked") >= 2 && PlayerPrefs.GetInt ("LevelsUnlocked") < 4){
			PlayerPrefs.SetInt ("SpellsUnlocked", 4);
		}else {
			PlayerPrefs.SetInt ("SpellsUnlocked", 4);
		}

		// GetString returns empty for a missing key, so an unsaved name also shows the default.
		if (PlayerPrefs.GetString ("PlayerName") != string.Empty) {
			PlayerName.text = PlayerPrefs.GetString ("PlayerName");
		} else {
			PlayerName.text = "Player";
		}
		TotalCoinsText.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		TotalGemsText.text = PlayerPrefs.GetInt ("TotalGems").ToString ();
		ResetAll ();
		WeaponsPanel.SetActive (true);
		WeaponBtn.sprite = WeaponBtnSprite [1];

		levelText.text = PlayerPrefs.GetInt ("SelectedLevel").ToString ();

		// Skill rank steps from 1 to 5 at thresholds 3, 6, 10 and 15; e.g. 10 is not below 10 but
		// is below 15, so it gives 4.
		if (PlayerPrefs.GetInt ("LevelsUnlocked") < 3) {
			skillLevel = 1;
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") < 6) {
			skillLevel = 2;
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") < 10) {
			skillLevel = 3;
		} else if (PlayerPrefs.GetInt ("LevelsUnlocked") < 15) {
			skillLevel = 4;
		} else {
			skillLevel = 5;
		}
		SkillText.text = skillLevel.ToString ();
	}
	
	void Update ()
	{
		TotalCoinsText.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
		TotalGemsText.text = PlayerPrefs.GetInt ("TotalGems").ToString ();

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// While a popup is open, Escape does nothing here and the popup's own Escape handler
			// closes it.
			if (!PopupActive) {
				Application.LoadLevel ("LevelSelection");
			}
		}
	}

	/// <summary>
	/// Sprite index 0 is each tab button's idle look; Awake and ShowPanel put index 1 on the button
	/// of the one panel left open.
	/// </summary>
	void ResetAll ()
	{
		WeaponsPanel.SetActive (false);
		CastlePanel.SetActive (false);
		SpellsPanel.SetActive (false);
		ManaPanel.SetActive (false);

		WeaponBtn.sprite = WeaponBtnSprite [0];
		CastleBtn.sprite = CastleBtnSprite [0];
		SpellBtn.sprite = SpellBtnSprite [0];
		ManaBtn.sprite = ManaBtnSPrite [0];
	}
	public void ShowPanel (int num)
	{
		if (!PopupActive) {
			// num is 1-based; the symbol is set before the switch, so a num that has a symbol but
			// lies outside 1 to 4 changes only the symbol.
			MenuSymbolImg.sprite = MenuSymbol [num - 1];
			switch (num) {
			case 1:
				ResetAll ();
				WeaponsPanel.SetActive (true);
				WeaponBtn.sprite = WeaponBtnSprite [1];
				break;
			case 2:
				ResetAll ();
				CastlePanel.SetActive (true);
				CastleBtn.sprite = CastleBtnSprite [1];
				break;
			case 3:
				ResetAll ();
				SpellsPanel.SetActive (true);
				SpellBtn.sprite = SpellBtnSprite [1];
				break;
			case 4:
				ResetAll ();
				ManaPanel.SetActive (true);
				ManaBtn.sprite = ManaBtnSPrite [1];
				break;
			}
		}
	}


	public void LoadWeaponSelection ()
	{
		Application.LoadLevel ("WeaponSelection");
	}
	public void LoadLevelSelection ()
	{
		Application.LoadLevel ("Menu");
	}

}
