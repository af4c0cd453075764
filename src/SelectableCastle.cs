using UnityEngine;

/// <summary>
/// A castle of the loadout screen; a click selects it alone.
/// </summary>
public class SelectableCastle : MonoBehaviour {

	public int CastleNum;
	public bool Locked;
	public bool Selected;
	public GameObject SelectedEffect;
	public GameObject Lock;
	WeaponSelection Selection;

	void Awake () {
		Selection = (WeaponSelection)FindObjectOfType(typeof(WeaponSelection));
		Locked = CastleNum > PlayerPrefs.GetInt("CastlesUnlocked");
		Lock.SetActive(Locked);
	}

	public void onClick(){
		if(!Locked){
			Selection.deSelectAllCastle();
			Selected = true;
			SelectedEffect.SetActive(true);
			WeaponSelection.SelectedCastle = CastleNum;
		}
	}
}
