/*
 * Shop popup that raises the static isShopping flag while it exists and asks menu frames to
 * refresh their colliders when it opens and closes. Holding the left button outside its collider
 * closes it. Any purchase, restore or close message from the popup closes it too.
 */
using UnityEngine;

public class ShopController : MonoBehaviour {

	public static bool isShopping;
	private bool mouseOver;

	void Awake() {
		isShopping = true;
		MainMenu.Frame.check = true;
	}

	void OnMouseOver() {
		mouseOver = true;
	}

	void OnMouseExit() {
		mouseOver = false;
	}

	private bool CollisionTest(Vector2 point, Rect rect) {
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
		// mouseOver skips the rectangle test while the pointer is already known to be over the
		// collider.
		if(!mouseOver && Input.GetMouseButton(0)) {
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			BoxCollider2D col = GetComponent<BoxCollider2D>();
			Rect rect = new Rect(gameObject.transform.position.x - (col.size.x)/2,
			                     gameObject.transform.position.y - (col.size.y)/2,
			                     (col.size.x),
			                     (col.size.y));
			if(!CollisionTest(pos, rect)) {
				DestroyShop();
			}
		}
	}

	public void FullPurchase() {
		print("FullPurchase");
		DestroyShop();
	}

	public void Restore() {
		DestroyShop();
	}

	void OnDisable() {
		isShopping = false;
	}

	public void DestroyShop() {
		isShopping = false;
		MainMenu.Frame.check = true;
		Destroy(gameObject);
	}

}
