using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the level's three spell buttons. Its ring fills over fillTime; the spell can be picked once
/// the ring is full and while its place in GameManager.SpellsQ is below GameManager.ActiveSpells.
/// </summary>
public class SpellButton : MonoBehaviour {

	public SpellType Type;
	public Image ring;
	public float fillTime = 10;
	public bool isFilled;
	public bool isActive;
	bool filling;

	void Start () {
		// The slot that WeaponSelection saved: "Spell1" for the first of GameManager.SpellButtons.
		int slot = System.Array.IndexOf(GameManager.instance.SpellButtons, GetComponent<Button>()) + 1;
		Type = (SpellType)PlayerPrefs.GetInt("Spell" + slot.ToString());
		startFilling();
	}

	void Update () {
		isActive = GameManager.instance.SpellsQ.IndexOf(this) < GameManager.instance.ActiveSpells;
		if(filling){
			ring.fillAmount = Mathf.Clamp(ring.fillAmount + Time.deltaTime/fillTime, 0, 1);
			if(ring.fillAmount >= 1){
				isFilled = true;
				filling = false;
			}
		}
	}

	/// <summary>
	/// Fills the ring from where it stands to full.
	/// </summary>
	public void startFilling(){
		filling = true;
	}
}
