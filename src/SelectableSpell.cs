using UnityEngine;

/// <summary>
/// A spell of the loadout screen; a click adds it to or takes it from the three chosen spells.
/// </summary>
public class SelectableSpell : MonoBehaviour {

	public SpellType Type;
	public bool Locked;
	public bool Selected;
	public GameObject SelectedEffect;
	public GameObject Lock;
	WeaponSelection Selection;

	void Awake () {
		Selection = (WeaponSelection)FindObjectOfType(typeof(WeaponSelection));
		Locked = (int)Type >= PlayerPrefs.GetInt("SpellsUnlocked");
		Lock.SetActive(Locked);
	}

	public void onClick(){
		if(!Locked){
			if(Selected){
				Selection.SelectedSpells.Remove(gameObject);
				Selected = false;
			}else if(Selection.SelectedSpells.Count < 3){
				Selection.SelectedSpells.Add(gameObject);
				Selected = true;
			}
			SelectedEffect.SetActive(Selected);
		}
	}
}
