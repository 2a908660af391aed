/*
 * Shows a status icon and animation on the child renderers. Positive values use the first picture
 * and controller, negative values the second, and zero clears them.
 */
using UnityEngine;

public class RegenBleedScript : MonoBehaviour {
	public Sprite[] pic;
	public RuntimeAnimatorController[] an;
	private SpriteRenderer[] rend;
	private Animator anim;
	// Use this for initialization
	void Awake () {
		rend = GetComponentsInChildren<SpriteRenderer> ();
		anim = GetComponentInChildren<Animator> ();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetPicture(int val){
		if (val == 0) {
			// Only zero clears the second renderer's sprite; other values leave it unchanged.
			rend[0].sprite = null;
			anim.runtimeAnimatorController = null;
			rend[1].sprite = null;
		} else if (val > 0) {
			rend[0].sprite = pic[0];
			anim.runtimeAnimatorController = an[0];
		} else {
			rend[0].sprite = pic[1];
			anim.runtimeAnimatorController = an[1];
		}
	}

	public void SetAnim(bool on){
	}
}
