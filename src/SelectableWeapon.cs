using UnityEngine;

/// <summary>
/// A weapon of the loadout screen; a click selects it alone.
/// </summary>
public class SelectableWeapon : MonoBehaviour {

	public int WeaponNum;
	public bool Locked;
	public bool Selected;
	public GameObject SelectedEffect;
	public GameObject Lock;
	WeaponSelection Selection;

	void Awake () {
		Selection = (WeaponSelection)FindObjectOfType(typeof(WeaponSelection));
		Locked = WeaponNum > PlayerPrefs.GetInt("WeaponsUnlocked");
		Lock.SetActive(Locked);
	}

	public void onClick(){
		if(!Locked){
			Selection.deSelectAllWeapons();
			Selected = true;
			SelectedEffect.SetActive(true);
			WeaponSelection.SelectedWeapon = WeaponNum;
		}
	}
}
