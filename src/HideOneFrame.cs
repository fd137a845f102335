using UnityEngine;

public class HideOneFrame : MonoBehaviour {

		void Awake() {
			((SpriteRenderer)GetComponent<SpriteRenderer>()).enabled = false;
		}

		bool wait = true;
	/// <summary>
	/// The renderer stays off through the first Update and turns on from the second.
	/// </summary>
	void Update () {
		if(wait) {
			wait = false;
			return;			
		}
		((SpriteRenderer)GetComponent<SpriteRenderer>()).enabled = true;
	}
	
}
