/*
 * Plays a click sound when an audio manager exists, then punches the button's scale.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	public void onclick () {
		if(AudioManager.instance){
			AudioManager.instance.PlaySound(6,1);
		}
		iTween.PunchScale(this.gameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "easetype", iTween.EaseType.easeInBounce));

	}


}
