/*
 * Marks a menu frame as locked unless its game is reported purchased. A locked frame gets a lock
 * object one unit above it, parented to the frame, and a greyed thumbnail.
 */
using UnityEngine;

namespace MainMenu {
	internal class FrameLock : MonoBehaviour {
		[SerializeField]
		private string game;
		public bool locked;

		[SerializeField]
		public SpriteRenderer thumbnail;
		[SerializeField]
		private GameObject lockPrefab;

		private GameObject ourLock;

		void Awake() {

		}

		void Start() {
			if(locked && Purchases.IsPurchased(game)) {
				locked = false;
			}
			if(locked) {
				ourLock = (GameObject)Instantiate(lockPrefab, new Vector3(transform.position.x, transform.position.y+1f, transform.position.z), Quaternion.identity);
				ourLock.transform.parent = transform;

				thumbnail.color = Color.gray;
			}
		}
	}
}
