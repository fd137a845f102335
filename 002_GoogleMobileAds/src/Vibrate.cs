using UnityEngine;

public class Vibrate : MonoBehaviour {

	private bool vibrate;

	public void Vib() {
	}

	void Update() {
	}

	public void StartVibrate() {
		vibrate = true;
	}

	public void StopVibrate() {
		vibrate = false;
	}
}
