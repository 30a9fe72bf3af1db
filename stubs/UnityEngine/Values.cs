// Unity's stand-in, not the engine: the value types that the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator - (Vector2 a, Vector2 b)
		{
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		/// <summary>
		/// Prints the plain floats, unlike Unity, which formats each coordinate with a fixed number
		/// of decimals.
		/// </summary>
		public override string ToString ()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (float d, Vector3 a)
		{
			return new Vector3 (d * a.x, d * a.y, d * a.z);
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	/// <summary>
	/// Has no fields here, unlike Unity's x, y, z and w.
	/// </summary>
	public struct Quaternion
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		/// <summary>
		/// Rounds each part and gives "[x y width height]", unlike Unity's labelled form.
		/// </summary>
		public override string ToString ()
		{
			return "[" + Math.Round (x) + " " + Math.Round (y) + " " + Math.Round (width) + " " + Math.Round (height) + "]";
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color (1, 1, 1), grey = new Color (0.5f, 0.5f, 0.5f), green = new Color (0, 1, 0);
		public static readonly Color cyan = new Color (0, 1, 1), magenta = new Color (1, 0, 1);

		public Color (float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		/// <summary>
		/// Plain floats here too, where Unity prints three decimals.
		/// </summary>
		public override string ToString ()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	// Only the one transform that the game puts on the GUI: a rotation about a pivot.
	public struct Matrix4x4
	{
		internal float angle;
		internal Vector2 pivot;
	}

	public static class Mathf
	{
		public static float Round (float f)
		{
			return (float)Math.Round (f);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
	}

	public static class Physics
	{
		// Physics is not simulated: a ray hits nothing.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			return false;
		}
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public int fingerId, tapCount;
		public TouchPhase phase;
	}
}
