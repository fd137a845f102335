using System;
using System.Collections.Generic;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// The UI event system's part: which handlers a scene ties to a UI button's click, pointer-down
	/// and pointer-up, as a Button and an EventTrigger do in Unity.
	/// </summary>
	public static class Ui
	{
		static readonly List<KeyValuePair<GameObject, Action[]>> buttons = new List<KeyValuePair<GameObject, Action[]>>();

		public static void Button(GameObject button, Action click, Action down = null, Action up = null)
		{
			buttons.Add(new KeyValuePair<GameObject, Action[]>(button, new[] { click, down, up }));
		}

		public static void Clear() { buttons.Clear(); }

		/// <summary>
		/// Runs the handler of the active button of that name; false when there is none.
		/// </summary>
		public static bool Fire(string name, string what)
		{
			int index = what == "click" ? 0 : what == "down" ? 1 : 2;
			foreach (KeyValuePair<GameObject, Action[]> b in buttons.ToArray())
			{
				if (b.Key != null && b.Key.name == name && b.Key.activeInHierarchy && b.Value[index] != null)
				{
					b.Value[index]();
					return true;
				}
			}
			return false;
		}
	}
}
