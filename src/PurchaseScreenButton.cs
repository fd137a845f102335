/*
 * Opens the store page after the button is held for three seconds, showing a hint text while held.
 * Releasing early hides the text and resets the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseScreenButton : MonoBehaviour {

	private bool isMouseDown;
	private float timer;

	[SerializeField]
	private Text text;

	void Start () {
	
	}
	
	void Update () {
		if(isMouseDown) {
			timer += Time.deltaTime;
			if(timer >= 3) {
				text.enabled = false;
				Purchase();
				isMouseDown = false;
				timer = 0;
			}
		}
	}

	public void MouseDown() {
		text.enabled = true;
		isMouseDown = true;
		timer = 0;
	}

	public void MouseUp() {
		text.enabled = false;
		isMouseDown = false;
		timer = 0;
	}

	public void Purchase() {
		Application.OpenURL("market://details?id=com.obdevex.slidingpuzzle");
	} 
}
