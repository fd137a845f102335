/*
 * Holds only a serialized color, black by default, and no behaviour.
 */
using UnityEngine;

namespace Utility
{
	public class AlwaysShowCamera : MonoBehaviour 
	{
		[SerializeField]
		private Color color = Color.black;
	}
}
