/*
 * Lazily created singleton that forwards Unity share requests to static methods of a Java class,
 * passing the current Android activity along with text or PNG bytes.
 */
using UnityEngine;

public class UberPlugin
{
	private static UberPlugin _instance;
	private AndroidJavaClass share;
	private AndroidJavaObject activity;

	private UberPlugin()
	{
		share = new AndroidJavaClass("com.obdevex.uberplugin.NativeShare");

		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// Fetched once at construction and reused by every later share call.
		activity = player.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public static UberPlugin instance
	{
		get
		{
			if(_instance == null) {
				_instance = new UberPlugin();
			}

			return _instance;
		}
	}

	public void ShareImage(string title, string content, Texture2D image)
	{
		// Encoding requires a readable texture; the PNG bytes cross to Java as a byte array.
		byte[] bytes = image.EncodeToPNG();
		share.CallStatic("ShareImage", activity, title, content, bytes);
	}

	public void ShareText(string title, string content)
	{
		share.CallStatic("ShareText", activity, title, content);
	}
}
