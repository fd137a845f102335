// Stand-in for Unity's bridge to Android's Java side (AndroidJavaClass, AndroidJavaObject) and for
// the Java classes it reaches by name: com.unity3d.player.UnityPlayer and the share plug-in
// com.obdevex.uberplugin.NativeShare. The share sheet is the phone's: a share is recorded and printed.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly object target;

		internal AndroidJavaObject(object target) { this.target = target; }
	}

	/// <summary>
	/// Reaches the stand-in class of that Java name by reflection.
	/// </summary>
	public sealed class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;

		public AndroidJavaClass(string className) : base(null)
		{
			type = typeof(AndroidJavaClass).Assembly.GetType(className);
			if (type == null)
				throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public T GetStatic<T>(string fieldName)
		{
			FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			object value = field.GetValue(null);
			if (typeof(T) == typeof(AndroidJavaObject) && !(value is AndroidJavaObject))
				value = new AndroidJavaObject(value);
			return (T)value;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] is AndroidJavaObject)
					args[i] = ((AndroidJavaObject)args[i]).target;
			}
			type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
		}
	}
}

namespace com.unity3d.player
{
	public sealed class Activity
	{
		public readonly string name = "UnityPlayerActivity";
	}

	public static class UnityPlayer
	{
		public static Activity currentActivity = new Activity();
	}
}

namespace com.obdevex.uberplugin
{
	using System.Collections.Generic;
	using com.unity3d.player;
	using UnityEngine;

	/// <summary>
	/// The phone's share sheet: each share is recorded (Shares) and printed.
	/// </summary>
	public static class NativeShare
	{
		public static readonly List<string> Shares = new List<string>();

		public static void ShareText(Activity activity, string title, string content)
		{
			Player.Record(Shares, title + "\n" + content, "[share from " + activity.name + "] " + title + ": " + content);
		}

		public static void ShareImage(Activity activity, string title, string content, byte[] image)
		{
			Texture2D picture = Texture2D.FromPng(image, title);
			string size = picture == null ? image.Length + " bytes, not a PNG" : picture.width + "x" + picture.height + " PNG";
			Player.Record(Shares, title + "\n" + content, "[share image from " + activity.name + "] " + title + ": " + content + " (" + size + ")");
		}
	}
}
