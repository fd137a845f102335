/*
 * Vibrates the device once via Vib, or every frame from StartVibrate until StopVibrate.
 */
using UnityEngine;

public class Vibrate : MonoBehaviour {

	private bool vibrate;

	public void Vib() {
		Handheld.Vibrate();
	}

	void Update() {
		if(vibrate) Handheld.Vibrate();
	}

	public void StartVibrate() {
		vibrate = true;
	}

	public void StopVibrate() {
		vibrate = false;
	}
}
