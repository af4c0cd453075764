using UnityEngine;

/// <summary>
/// Moves and dies through Enemy.Update.
/// </summary>
public class Dragon : Enemy {

	public GameObject FireBall;
	public Transform MouthRef;

	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}

	/// <summary>
	/// Spawns a fireball at MouthRef with no rotation.
	/// </summary>
	public void ThrowFireBall(){
		Instantiate(FireBall,MouthRef.position,Quaternion.identity);
	}
}
