using UnityEngine;

/// <summary>
/// The loading scene: goes on to LevelToGo, which the scene that loaded it sets.
/// </summary>
public class Loading : MonoBehaviour {

	public static string LevelToGo;

	void Start () {
		Application.LoadLevel(LevelToGo);
	}
}
