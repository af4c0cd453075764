/*
 * Animates a small icon display with iTween. The icon pulses between 0.7 and 1 scale every half
 * second, while two sparks run a looping path around the object. Each step schedules the next with
 * Invoke, so the loops run by themselves once Start has begun them.
 */
using UnityEngine;

public class type3Script : MonoBehaviour {

	public GameObject type3Spark1;
	public GameObject type3Spark2;
	public GameObject MGIcon;

	private float sparkMoveTime;
	private float posX;
	private float posY;

	// Use this for initialization
	void Start () {
		posX = this.transform.position.x;
		// Spark heights are measured from 0.9 below this object's position.
		posY = this.transform.position.y -0.9f;
		print ("pos::"+posX+"::"+posY);
		scaleOut ();
		// Must be set before moveTo1, because every spark step takes its timing from it.
		sparkMoveTime = 1f;
		moveTo1 ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void scaleIn () {
		// scaleIn and scaleOut each schedule the other after the 0.5 seconds their tween takes.
		Invoke ("scaleOut",0.5f);
		iTween.ScaleTo (MGIcon,iTween.Hash("x",1 ,"y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
	}

	public void scaleOut () {
		Invoke ("scaleIn",0.5f);
		iTween.ScaleTo (MGIcon,iTween.Hash("x",0.7f ,"y",0.7f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}


	/// <summary>
	/// Four-step loop: sideways for sparkMoveTime seconds, up for half that, sideways back, up
	/// again. Each step waits as long as its tween before the next.
	/// </summary>
	public void moveTo1 () {
		Invoke ("moveTo2",sparkMoveTime);
		iTween.MoveTo (type3Spark1,iTween.Hash ("x",(posX-1.18f),"time",sparkMoveTime,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (type3Spark2,iTween.Hash ("x",(posX+1.13f),"time",sparkMoveTime,"easetype",iTween.EaseType.linear));
	}

	public void moveTo2 () {
		// Step two lifts both sparks to posY + 0.48.
		Invoke ("moveTo3",sparkMoveTime/2);
		iTween.MoveTo (type3Spark1,iTween.Hash ("y",(posY+0.48f),"time",sparkMoveTime/2,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (type3Spark2,iTween.Hash ("y",(posY +0.48f),"time",sparkMoveTime/2,"easetype",iTween.EaseType.linear));
	}

	public void moveTo3 () {
		// Step three swaps sides: spark 1 goes to posX + 1.13 and spark 2 to posX - 1.18.
		Invoke ("moveTo4",sparkMoveTime);
		iTween.MoveTo (type3Spark1,iTween.Hash ("x",(posX +1.13f),"time",sparkMoveTime,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (type3Spark2,iTween.Hash ("x",(posX-1.18f),"time",sparkMoveTime,"easetype",iTween.EaseType.linear));
	}

	public void moveTo4 () {
		// Step four lifts both sparks to posY + 1.25, then the loop restarts. At a sparkMoveTime
		// of 1, one full loop takes 1 + 0.5 + 1 + 0.5 = 3 seconds.
		Invoke ("moveTo1",sparkMoveTime/2);
		iTween.MoveTo (type3Spark1,iTween.Hash ("y",(posY+1.25f),"time",sparkMoveTime/2,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (type3Spark2,iTween.Hash ("y",(posY +1.25f),"time",sparkMoveTime/2,"easetype",iTween.EaseType.linear));
	}
}
