using UnityEngine;

namespace Memory {
	public class Controller : MonoBehaviour {

		/// <summary>
		/// The memory game's level, raised by OverlayNextButton before the scene reloads.
		/// </summary>
		public static int level;
	}
}
