/*
 * Empty component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class UpgraderCastle : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
