/*
 * Makes a main-menu frame a tappable entry that loads the slide level, or the purchase screen when
 * its FrameLock is locked. A release counts only if the frame did not move more than dragMargin.
 * The static check flag is a request to refresh the collider, which stays off while a shop is
 * open.
 */
using UnityEngine;

namespace MainMenu {
	public class Frame : MonoBehaviour {
		public static bool check = false;

		private string scene = "Slide_Level"; //sahne değiştirmek için gerekli değişken

		[SerializeField]
		private float maxHeight = 1f;
		[SerializeField]
		private float parabolaWidth = 0.012f;
		[SerializeField]
		private float dragMargin = 0.2f;
		[SerializeField]
		private bool loadScene;

		private Sprite level; //gösterilen leveli kodla atayabilmek için

		[SerializeField]
		private Category category; // kategoriler

		private bool moved;
		private float pos;
		private float oldpos;
		private bool checkedShop;
		private float startpos;

		[SerializeField]
		private GameObject shop; //mağaza
		
		// Update is called once per frame
		void Update () {
			// A frame that saw check clears it on its next Update, so the refresh request lasts
			// about one frame.
			if(checkedShop) {
				check = false;
				checkedShop = false;
			}
			pos = transform.position.x;
			oldpos = transform.position.x;
			if(Input.GetMouseButtonDown(0) || check) {
				if(check)
					checkedShop = true;
				if(ShopController.isShopping) {
					GetComponent<BoxCollider2D>().enabled = false;
				} else {
					GetComponent<BoxCollider2D>().enabled = true;
				}
			}
		}

		void OnMouseDown() {
			startpos = transform.position.x;
		}

		void OnMouseUpAsButton() {
			// A shift of more than dragMargin either way counts as a drag. With 0.2, moving from x
			// 1.0 to 1.3 is a drag and to 1.1 is a tap.
			if(transform.position.x - startpos > dragMargin || transform.position.x - startpos < -dragMargin) {
				moved = true;
			} else {
				moved = false;
			}
			if(loadScene && !moved) {
				if(GetComponent<FrameLock>() != null && GetComponent<FrameLock>().locked) {
					TransitionFade.FadeAndLoadScene("PurchaseScreen");
				} else {
					if(Application.loadedLevelName.Contains("Category")) {
						SlideGlobals.Category = category;
					}
					TransitionFade.FadeAndLoadScene(scene);
				}
			}
		}
	}
}
