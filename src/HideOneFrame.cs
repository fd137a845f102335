/*
 * Keeps the sprite hidden from Awake through its first Update, then shows it from the second
 * Update on.
 */
using UnityEngine;

public class HideOneFrame : MonoBehaviour {

		void Awake() {
			GetComponent<SpriteRenderer>().enabled = false;
		}

		bool wait = true;
	void Update () {
		if(wait) {
			wait = false;
			return;			
		}
		GetComponent<SpriteRenderer>().enabled = true;
	}
	
}
