using UnityEngine;

/// <summary>
/// Adds nothing of its own. It moves and dies through Enemy.Update.
/// </summary>
public class Crawler : Enemy {

	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}
}
