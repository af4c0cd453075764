/*
 * Runs one upgrade popup for the stat picked by Spec on a weapon, castle, spell or mana panel.
 * UpdateValues reads the current level from the linked panel, prices the next level from that
 * panel's cost array and enables or greys out the upgrade button. UpgradeNow refreshes those
 * values, snapshots the saved coin and gem totals, and calls one per-stat method. That method
 * either writes the new level and reduced balance to PlayerPrefs and tells the panel to refresh,
 * or opens the store popup. CloseUpdater ends the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrader : MonoBehaviour
{
	public int CurValue;
	public int NextValue;
	public int Price;
	public Text Current;
	public Text Next;
	public Text Cost;
	public Text NextTitle;

	public Currency currency;
	public  WeaponSpecs Spec;

	public GameObject[] CurrencyIcon;

	int availCoins;
	int AvailGems;

	public WeaponPannel Weapon;

	public CastlePanel Castle;

	public SpellPanel Spell;

	public ManaPanel Mana;

	public int maxUpgrade;

	public bool upgradeAvail;

	public Button UpgradeButton;

	public GameObject StorePop;

	public Image TitleIcon;
	public Sprite[] ALlIcons;

	void Start ()
	{
		// Indexed by the enum's integer value, so the CurrencyIcon order must match the Currency
		// enum order.
		CurrencyIcon [(int)currency].SetActive (true);
	}
	
	void Update ()
	{
		// Redrawn each frame from the fields, so the ++ steps in the upgrade methods show even
		// before UpdateValues runs.
		Current.text = CurValue.ToString ();
		Next.text = NextValue.ToString ();
		Cost.text = Price.ToString ();

		if (Input.GetKeyDown (KeyCode.Escape)) {
			CloseUpdater();
		}
	}

	/// <summary>
	/// Levels are 1-based and cost entry i buys level i+2, so the top level is the cost array
	/// length plus one. Example: with three damage costs, level 1 is priced at DamageCosts[0]; at
	/// level 4, NextValue 5 exceeds 4, so upgradeAvail goes false and Price keeps its previous
	/// value, hidden along with Cost.
	/// </summary>
	public void UpdateValues ()
	{
		// Marks the popup open so UpgradePage ignores tab clicks and Escape until CloseUpdater
		// clears it.
		UpgradePage.PopupActive = true;
		switch (Spec) {
		case WeaponSpecs.Damage:
			TitleIcon.sprite = ALlIcons[Weapon.WeaponNum-1];
			CurValue = Weapon.DamageLevel;
			NextValue = CurValue + 1;
				Debug.Log ("next"+NextValue);
			if(NextValue <= Weapon.DamageCosts.Length +1){
				upgradeAvail = true;
				Price = Weapon.DamageCosts [NextValue - 2];
			}else{
				upgradeAvail = false;
				Debug.Log ("No more Upgrades avail");
			}
			break;
		case WeaponSpecs.AttackRate:
			TitleIcon.sprite = ALlIcons[Weapon.WeaponNum-1];
			CurValue = Weapon.AttackLevel;
			NextValue = CurValue + 1;
				Debug.Log ("AttackLevel"+CurValue);
			if(NextValue <= Weapon.AttackCosts.Length +1){
				upgradeAvail = true;
				Price = Weapon.AttackCosts [NextValue - 2];
			}else{
				upgradeAvail = false;
			Debug.Log ("No more Upgrades avail");
			}
			break;
		case WeaponSpecs.SpecialPower:
			TitleIcon.sprite = ALlIcons[Weapon.WeaponNum-1];
			CurValue = Weapon.SpecialLevel;
			NextValue = CurValue + 1;
			if(NextValue <= Weapon.SpecialCosts.Length +1){
				upgradeAvail = true;
				Price = Weapon.SpecialCosts [NextValue - 2];
			}else{
				upgradeAvail = false;
			}
			break;
		case WeaponSpecs.CastleHealth:
			TitleIcon.sprite = ALlIcons[Castle.CastleNum -1];
			CurValue = Castle.HealthLevel;
			NextValue = CurValue + 1;
			if(NextValue <= Castle.HealthCost.Length +1){
				upgradeAvail = true;
				Price = Castle.HealthCost [NextValue - 2];
			}else{
				upgradeAvail = false;
			}
			break;
		case WeaponSpecs.SpellStrength:
			TitleIcon.sprite = ALlIcons[Spell.SpellNum -1];
			CurValue = Spell.StrenghtLevel;
			NextValue = CurValue + 1;
			if(NextValue <= Spell.StrenghtCost.Length +1){
				upgradeAvail = true;
				Price = Spell.StrenghtCost [NextValue - 2];
			}else{
				upgradeAvail = false;
			}
			break;
		case WeaponSpecs.ManaLevel:
			// The mana case leaves TitleIcon as it was.
			CurValue = Mana.ManaLevel;
			NextValue = CurValue + 1;
			if(NextValue <= Mana.ManaCost.Length +1){
				upgradeAvail = true;
				Price = Mana.ManaCost [NextValue - 2];
			}else{
				upgradeAvail = false;
			}
			break;
		}

		Current.text = CurValue.ToString ();
		Next.text = NextValue.ToString ();
		Cost.text = Price.ToString ();

		if (!upgradeAvail) {
			Next.enabled = false;
			NextTitle.text = "No more Upgrades";
			NextTitle.fontSize = 20;
			Cost.enabled = false;
			// Turning off raycastTarget on the button's image stops clicks from reaching the
			// button, not just its look.
			UpgradeButton.image.raycastTarget = false;
			UpgradeButton.image.color = Color.grey;
		} else {
			Next.enabled = true;
			NextTitle.text = "Next";
			NextTitle.fontSize = 32;
			Cost.enabled = true;
			UpgradeButton.image.raycastTarget = true;
			UpgradeButton.image.color = Color.white;
		}
	}

	public void CloseUpdater(){
		UpgradePage.PopupActive = false;
		// Broadcast from the root so every object in the hierarchy with UpDateAllSpecs reloads its
		// levels before the popup hides.
		transform.root.BroadcastMessage ("UpDateAllSpecs");
		gameObject.SetActive (false);
	}

	public void UpgradeNow(){
		// Refreshes Price, NextValue and upgradeAvail first, so the purchase uses the panel's
		// current level rather than whatever the fields held.
		UpdateValues ();
		if (upgradeAvail) {
 			// Balances are snapshotted here; each upgrade method checks and subtracts against
 			// these copies.
 			availCoins = PlayerPrefs.GetInt ("TotalCoins");
			AvailGems = PlayerPrefs.GetInt ("TotalGems");
			switch (Spec) {
			case WeaponSpecs.Damage:
				upgradeDamage ();
				break;
			case WeaponSpecs.AttackRate:
				upgradeAttack ();
				break;
			case WeaponSpecs.SpecialPower:
				upgradeSpecial ();
				break;
			case WeaponSpecs.CastleHealth:
				upgradeCastleHealth ();
				break;
			case WeaponSpecs.SpellStrength:
				upgradeSpellStrength ();
				break;
			case WeaponSpecs.ManaLevel:
				upgradeManaLevel ();
				break;
			}
			// This second refresh rebuilds the labels and button for the new level; the castle,
			// spell and mana methods do no refresh of their own.
			UpdateValues ();
		}
		}

	/// <summary>
	/// Example: with 500 coins and a Price of 200, NextValue is saved as the damage level and 300
	/// is saved as the coin total.
	/// </summary>
	private void upgradeDamage(){
		if (Price <= availCoins) {

			if (AudioManager.instance) {
				AudioManager.instance.PlaySound (8, 4);
			}

				// Saved under the key Tower.Start reads, WeaponDamage plus the weapon number, so a
				// tower that starts afterwards uses the new level.
				PlayerPrefs.SetInt ("WeaponDamage" + Weapon.WeaponNum.ToString (), NextValue);
				PlayerPrefs.SetInt ("TotalCoins", availCoins - Price);
				Debug.Log ("UpgradedDamage coins" + PlayerPrefs.GetInt ("TotalCoins"));
				CurValue++;
				NextValue++;

				Weapon.UpDateAllSpecs ();
		} else {
			// When coins fall short, nothing is saved and the store popup opens instead.
			StorePop.SetActive (true);
			Debug.Log ("No Money");
		}
		UpdateValues ();
	}
	private void upgradeAttack(){
		if (Price <= availCoins) {

			if (AudioManager.instance) {
				AudioManager.instance.PlaySound (8, 4);
			}

				PlayerPrefs.SetInt ("WeaponAttack" + Weapon.WeaponNum.ToString (), NextValue);
				PlayerPrefs.SetInt ("TotalCoins", availCoins - Price);
				CurValue++;
				NextValue++;
				Debug.Log ("UpgradeAttack" + PlayerPrefs.GetInt ("TotalCoins") +"L"+ CurValue);
				Weapon.UpDateAllSpecs ();
		} else {
			StorePop.SetActive (true);
			Debug.Log ("No Money");
		}
		UpdateValues ();
	}
	private void upgradeSpecial(){

		// Special power and mana choose gems or coins by the currency field; damage, attack rate,
		// castle health and spell strength always use coins.
		if (currency == Currency.Gems) {

			if (Price <= AvailGems) {
					if (AudioManager.instance) {
						AudioManager.instance.PlaySound (8, 4);
					}
					PlayerPrefs.SetInt ("WeaponSpecial" + Weapon.WeaponNum.ToString (), NextValue);
					PlayerPrefs.SetInt ("TotalGems", AvailGems - Price);
					CurValue++;
					NextValue++;
					Weapon.UpDateAllSpecs ();
			} else {
				StorePop.SetActive (true);
				Debug.Log ("No Gems");
			}
		} else {

			if (Price <= availCoins) {
					PlayerPrefs.SetInt ("WeaponSpecial" + Weapon.WeaponNum.ToString (), NextValue);
					PlayerPrefs.SetInt ("TotalCoins", availCoins - Price);
					CurValue++;
					NextValue++;
					Debug.Log ("UpgradeAttack" + PlayerPrefs.GetInt ("TotalCoins") +"L"+ CurValue);
					Weapon.UpDateAllSpecs ();
			} else {
				StorePop.SetActive (true);
				Debug.Log ("No Money");
			}

		}
		UpdateValues ();
	}

	private void upgradeCastleHealth(){
		if (Price <= availCoins) {

			if (AudioManager.instance) {
				AudioManager.instance.PlaySound (8, 4);
			}

				PlayerPrefs.SetInt ("CastleHealth" + Castle.CastleNum.ToString (), NextValue);
				PlayerPrefs.SetInt ("TotalCoins", availCoins - Price);
				CurValue++;
				NextValue++;
				Debug.Log ("UpgradeHealth" + PlayerPrefs.GetInt ("TotalCoins") + "L" + CurValue);
				Castle.UpDateAllSpecs ();
		} else {
			StorePop.SetActive (true);
			Debug.Log ("No Money");
		}
	}
	private void upgradeSpellStrength(){
		if (Price <= availCoins) {

			if (AudioManager.instance) {
				AudioManager.instance.PlaySound (8, 4);
			}

				PlayerPrefs.SetInt ("SpellStrenght" + Spell.SpellNum.ToString (), NextValue);
				PlayerPrefs.SetInt ("TotalCoins", availCoins - Price);
				CurValue++;
				NextValue++;
				Debug.Log ("UpgradeStreangth" + PlayerPrefs.GetInt ("TotalCoins") +"L" + CurValue);
				Spell.UpDateAllSpecs ();
		} else {
			StorePop.SetActive (true);
			Debug.Log ("No Money");
		}
	}
	private void upgradeManaLevel(){
		if (currency == Currency.Gems) {
			if (Price <= AvailGems) {
				if (AudioManager.instance) {
					AudioManager.instance.PlaySound (8, 4);
				}
				PlayerPrefs.SetInt ("ManaLevel" + Mana.ManalNum.ToString (), NextValue);
				PlayerPrefs.SetInt ("TotalGems", AvailGems - Price);
				CurValue++;
				NextValue++;
				Mana.UpDateAllSpecs ();
			} else {
				StorePop.SetActive (true);
				Debug.Log ("No Gems");
			}
		} else {
			if (Price <= availCoins) {

				if (AudioManager.instance) {
					AudioManager.instance.PlaySound (8, 4);
				}

				PlayerPrefs.SetInt ("ManaLevel" + Mana.ManalNum.ToString (), NextValue);
				PlayerPrefs.SetInt ("TotalCoins", availCoins - Price);
				CurValue++;
				NextValue++;
				Debug.Log ("UpgradeStreangth" + PlayerPrefs.GetInt ("TotalCoins") +"L" + CurValue);
				Mana.UpDateAllSpecs ();
			} else {
				StorePop.SetActive (true);
				Debug.Log ("No Money");
			}
		}
	}
}
