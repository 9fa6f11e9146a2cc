// Stand-in for the game engine's immediate-mode GUI, UI image, attributes and Java bridge
// (UnityEngine, UnityEngine.UI). Not the engine: nothing is drawn; labels are kept as text for the
// host, and a button is pressed by the host's tap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin = new GUISkin();

		/// <summary>
		/// The labels of the last frame, each with its rect on the screen in pixels.
		/// </summary>
		public static List<string> labels = new List<string>();
		internal static Vector2? tap;

		public static float VerticalScrollbar(Rect pPosition, float pValue, float pSize, float pTopValue, float pBottomValue)
		{
			return pValue;
		}

		public static void DrawTexture(Rect pPosition, Texture2D pImage)
		{
		}

		public static void Label(Rect pPosition, string pText, GUIStyle pStyle)
		{
			Vector3 from = matrix.MultiplyPoint(new Vector3(pPosition.x, pPosition.y));
			Vector3 to = matrix.MultiplyPoint(new Vector3(pPosition.x + pPosition.width, pPosition.y + pPosition.height));
			labels.Add(string.Format("label \"{0}\" from {1:F0},{2:F0} to {3:F0},{4:F0}", pText, from.x, from.y, to.x, to.y));
		}

		/// <summary>
		/// True in the pass after the host tapped a point that, mapped through matrix, falls in it.
		/// </summary>
		public static bool Button(Rect pPosition, string pText, GUIStyle pStyle)
		{
			return tap.HasValue && pPosition.Contains(matrix.InversePoint(tap.Value));
		}
	}

	public class GUISkin
	{
		public GUIStyle verticalScrollbar = new GUIStyle();
		public GUIStyle verticalScrollbarThumb = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public float fixedWidth;
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int pWidth, int pHeight)
		{
			width = pWidth;
			height = pHeight;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type pType)
		{
			type = pType;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string pHeader)
		{
		}
	}

	/// <summary>
	/// There is no Java here: each call is logged.
	/// </summary>
	public class AndroidJavaObject
	{
		string className;

		public AndroidJavaObject(string pClassName, params object[] pArgs)
		{
			className = pClassName;
			Debug.Log("Java new " + className + "(" + string.Join(", ", pArgs) + ")");
		}

		public void Call(string pMethodName, params object[] pArgs)
		{
			Debug.Log("Java " + className + "." + pMethodName + "(" + string.Join(", ", pArgs) + ")");
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount;
	}
}
