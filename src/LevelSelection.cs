using UnityEngine;

/// <summary>
/// The level list; every LevelButton takes its lock sprite from here.
/// </summary>
public class LevelSelection : MonoBehaviour {

	public Sprite LockSprite;
}
