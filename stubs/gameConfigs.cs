// Stand-in for the advertising service that GameManager calls (see README): no ads are shown here.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public const string INGAME_page = "INGAME";
	public static gameConfigs mee;

	void Awake() { mee = this; }

	public void runActions(string page, int count) { Debug.Log("No ad service here (" + page + ", " + count + ")"); }
}
