/*
 * Switches this sprite every half second in the order 1, 2, 3, 4, 0 and repeats, so the list needs
 * at least five sprites.
 */
using UnityEngine;

public class type4Script : MonoBehaviour {

	public Sprite[] type4SpirteList;
	int textureIndex;

	void Start () {
		textureIndex = 1;
		Invoke ("changeTexture",0.5f);
	}

	public void changeTexture () {
		this.transform.gameObject.GetComponent<SpriteRenderer>().sprite = type4SpirteList[textureIndex];
		if (textureIndex < 4) {
			textureIndex++;
		} else {
			textureIndex = 0;
		}
		Invoke ("changeTexture",0.5f);
	}	
	// Update is called once per frame
	void Update () {}}
