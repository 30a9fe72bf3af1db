// Unity's stand-in, not the engine: the built-in components and assets that the game's scripts use.
// Physics is not simulated and nothing is rendered or played: each keeps the state that is set on it.
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public PhysicMaterial material = new PhysicMaterial ();
	}

	public class PhysicMaterial : Object
	{
		public float staticFriction, staticFriction2, dynamicFriction, dynamicFriction2;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag ("MainCamera").Select (o => o.camera).FirstOrDefault (c => c && c.enabled); }
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray ();
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		// transform.position places the texture as a fraction of the screen, in screen coordinates.
		internal Rect screenRect {
			get { return new Rect (pixelInset.x + transform.position.x * Screen.width, pixelInset.y + transform.position.y * Screen.height, pixelInset.width, pixelInset.height); }
		}

		public bool HitTest (Vector3 screenPosition)
		{
			return screenRect.Contains (screenPosition);
		}
	}
}
