/*
 * Memory overlay button that raises the static level and reloads the current scene; pressing tints
 * the sprite grey and exit restores white.
 */
using UnityEngine;

namespace Memory {
	public class OverlayNextButton : MonoBehaviour {

		void OnMouseUpAsButton() {
			Controller.level ++;
			Application.LoadLevel(Application.loadedLevel);
		}

		void OnMouseDown() {
			GetComponent<SpriteRenderer>().color = new Color(0.75f,0.75f,0.75f);
		}
		
		void OnMouseExit() {
			GetComponent<SpriteRenderer>().color = Color.white;
		}
	}
}
