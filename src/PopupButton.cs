/*
 * Button inside a popup that tests the mouse against its own collider rectangle each frame. While
 * hovered it disables the parent's collider, so the parent does not take the click. On release it
 * sends DestroyShop, Restore or FullPurchase to the parent.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PopupButton : MonoBehaviour {

	GameObject receiver;

	[SerializeField]
	private bool destroyButton;
	[SerializeField]
	private bool restoreButton;

	BoxCollider2D collider;

	void Awake() {
		// The parent object receives the messages, so this button has to sit under the shop
		// object.
		receiver = transform.parent.gameObject;
		collider = GetComponent<BoxCollider2D>();
		if(restoreButton) {
			Destroy(gameObject);
		}
	}

	void OnMouseEnter() {
		receiver.GetComponent<BoxCollider2D>().enabled = false;	
	}
	
	void OnMouseExit() {
		receiver.GetComponent<BoxCollider2D>().enabled = true;	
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

	void Update() {
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Rect rect = new Rect(gameObject.transform.position.x - (collider.size.x)/2,
		                     gameObject.transform.position.y - (collider.size.y)/2,
		                     (collider.size.x),
		                     (collider.size.y));
		// Hover is recomputed every frame, so the parent's collider is enabled again as soon as
		// the pointer leaves.
		if(CollisionTest(pos, rect)) {
			OnMouseEnter();
			if(Input.GetMouseButtonUp(0)) {
				OnMouseUpAsButtonCol();
			}
		} else {
			OnMouseExit();
		}
	}

	void OnMouseUpAsButtonCol() {
		if(destroyButton) {
			receiver.SendMessage("DestroyShop", SendMessageOptions.DontRequireReceiver);
		} else if(restoreButton) {
			receiver.SendMessage("Restore", SendMessageOptions.DontRequireReceiver);
		} else {
			receiver.SendMessage("FullPurchase", SendMessageOptions.DontRequireReceiver);
		}
	}

}
