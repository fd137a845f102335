// Stand-in for Unity's UI components (UnityEngine.UI: Graphic, Text, Image). Layout, drawing and
// the UI event system are the host's: it calls a button's handlers itself.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Named by a using directive only; the game calls nothing of it.
	/// </summary>
	public interface ISocialPlatform { }
}
