using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public bool Locked=false;
	public int LevelNum;
	public Text LevelText;
	public Sprite Lock; 

	// Use this for initialization
	void Start () {
		Locked = true;
		LevelSelection Selection = (LevelSelection)GameObject.FindObjectOfType(typeof(LevelSelection));
		// Needs a LevelSelection in the scene to supply the lock sprite.
		Lock = Selection.LockSprite;
		LevelText = transform.GetComponentInChildren<Text>();
		LevelText.text = LevelNum.ToString();
		// Levels 1 to LevelsUnlocked are playable. A missing key reads as 1, so a fresh save has
		// level 1 open.
		if (LevelNum <= PlayerPrefs.GetInt("LevelsUnlocked", 1))
		{
			Locked = false;
		}
		if(Locked){
			GetComponent<UnityEngine.UI.Image>().sprite = Lock;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SelectThisLevel(){
		if(!Locked){
			if(AudioManager.instance){
				AudioManager.instance.PlaySound(6,1);
			}
			// Saves the chosen level, then loads the Loading scene, which goes on to UpgradePage.
			PlayerPrefs.SetInt("SelectedLevel",LevelNum);
			Loading.LevelToGo = "UpgradePage";
			Application.LoadLevel("Loading");
		}
	}
}
