using UnityEngine;

/// <summary>
/// Moves and dies through Enemy.Update.
/// </summary>
public class Orc : Enemy {

	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}
}
