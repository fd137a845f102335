/*
 * Acts as an overlay button by hit-testing the mouse itself. On left-button release it converts
 * the pointer to world space and checks it against its BoxCollider2D rectangle. On a hit it
 * reloads the slide level, advances through the DefaultGUI, or fades to the named scene. Press and
 * exit only tint the sprite.
 */
using UnityEngine;

namespace General {
	public class OverlayButton : MonoBehaviour {

		[SerializeField]
		public string scene;

		private DefaultGUI gui;
		void Awake() {
			gui = GameObject.FindWithTag("DefaultGUI").GetComponent<DefaultGUI>();
		}
			
		void OnMouseUpAsButtonCol() {
			// The scene name is compared in lower case, so "Current" or "NextPuzzle" typed in the
			// inspector also match.
			if(scene.ToLower() == "current") {
				Application.LoadLevel("slide_level");
			} else if(scene.ToLower() == "nextpuzzle") {
				SlideGlobals.goToNextLevel = true;
				gui.NextLevelClick();
			} else {
				TransitionFade.FadeAndLoadScene(scene);
			}
		}

		void Update() {
			if(Input.GetMouseButtonUp(0)) {
				Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// The rectangle is the collider size centred on the transform position; collider
				// offset and object scale are not applied.
				Rect rect = new Rect(gameObject.transform.position.x - (GetComponent<BoxCollider2D>().size.x)/2,
				                     gameObject.transform.position.y - (GetComponent<BoxCollider2D>().size.y)/2,
				                     (GetComponent<BoxCollider2D>()).size.x,
				                     (GetComponent<BoxCollider2D>()).size.y);
				if(CollisionTest(pos, rect)) {
					OnMouseUpAsButtonCol();
				}
			}
		}
		
		bool CollisionTest(Vector2 point, Rect rect) {
			if(point.x < rect.x) {
				return false;
			}
			if(point.y < rect.y) {
				return false;
			}
			if(point.x > (rect.x + rect.width)) {
				return false;
			}
			if(point.y > (rect.y + rect.height)) {
				return false;
			}
			return true;
		}

		void OnMouseDown() {
			GetComponent<SpriteRenderer>().color = new Color(0.75f,0.75f,0.75f);
		}
		
		void OnMouseExit() {
			GetComponent<SpriteRenderer>().color = Color.white;
		}
	}
}
