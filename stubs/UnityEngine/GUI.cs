// Unity's stand-in, not the engine: the immediate-mode GUI, recorded as the screen instead of drawn,
// with clicks on buttons and typed text in text fields; and what the editor's gizmos draw.
using System;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static int depth;
		static Vector2 group;
		static int field;
		static int focus = -1;

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("texture", position, image ? image.name : "none", null);
		}

		public static void Box (Rect position, string text)
		{
			Draw ("box", position, null, text);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Draw ("label", position, style.name, text);
		}

		// The first button that a pending click lies in takes it.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("button", position, style.name + (style.normal.background ? " (" + style.normal.background.name + ")" : ""), text);
			return Clicked (position);
		}

		public static string TextField (Rect position, string text, int maxLength)
		{
			int id = field++;
			if (Clicked (position))
				focus = id;
			if (focus == id && Host.typed != null) {
				text = (text + Host.typed).Substring (0, Math.Min (maxLength, text.Length + Host.typed.Length));
				Host.typed = null;
			}
			Draw ("textfield", position, null, text);
			return text;
		}

		/// <summary>
		/// Groups do not nest in this stub: BeginGroup replaces the offset and EndGroup returns it
		/// to zero. Unity stacks groups and clips their contents.
		/// </summary>
		public static void BeginGroup (Rect position)
		{
			group = new Vector2 (position.x, position.y);
		}

		public static void EndGroup ()
		{
			group = Vector2.zero;
		}

		internal static void StartPass (bool newLevel)
		{
			field = 0;
			if (newLevel)
				focus = -1;
		}

		static bool Clicked (Rect position)
		{
			if (Host.click == null || !new Rect (position.x + group.x, position.y + group.y, position.width, position.height).Contains (Host.click.Value))
				return false;
			Host.click = null;
			return true;
		}

		internal static void Draw (string kind, Rect position, string name, string text)
		{
			position.x += group.x;
			position.y += group.y;
			Host.screen.Add (new Host.Drawn { kind = kind, name = name, text = text, rect = position, angle = matrix.angle, pivot = matrix.pivot });
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// This stub adds up the angle and keeps only the last pivot. Unity composes each rotation
		/// into GUI.matrix.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			GUI.matrix.angle += angle;
			GUI.matrix.pivot = pivotPoint;
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere (Vector3 center, float radius)
		{
			Host.gizmos.Add ("wire sphere " + center + " radius " + radius + " " + color);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
			Host.gizmos.Add ("line " + start + " to " + end + " " + color);
		}
	}
}
