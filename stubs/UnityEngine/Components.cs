// Stand-in for the Unity engine: the built-in components that src/ uses. Nothing is drawn or heard.
using System.Linq;

namespace UnityEngine {
	// An orthographic camera looking along +z; the screen is 720 pixels high.
	public class Camera : Behaviour {
		/// <summary>
		/// The screen height here is fixed at 720 pixels; Unity uses the real pixel height of the
		/// camera.
		/// </summary>
		const float pixelHeight = 720;
		public float orthographicSize = 5, aspect = 16f / 9;

		public static Camera main => Loop.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float unitsPerPixel => 2 * orthographicSize / pixelHeight;

		public Ray ScreenPointToRay(Vector3 position) {
			var eye = transform.position;
			return new Ray(new Vector3(eye.x + (position.x - pixelHeight * aspect / 2) * unitsPerPixel,
				eye.y + (position.y - pixelHeight / 2) * unitsPerPixel, eye.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			var eye = transform.position;
			return new Vector3((position.x - eye.x) / unitsPerPixel + pixelHeight * aspect / 2,
				(position.y - eye.y) / unitsPerPixel + pixelHeight / 2, position.z - eye.z);
		}

		internal bool Sees(Vector3 p) {
			var eye = transform.position;
			return System.Math.Abs(p.x - eye.x) <= orthographicSize * aspect && System.Math.Abs(p.y - eye.y) <= orthographicSize;
		}
	}

	// A 3D box centred on its object.
	public class Collider : Component {
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// A 2D box centred on its object.
	public class Collider2D : Component {
		public bool enabled = true, isTrigger;
		public Vector2 size = new Vector2(1, 1);
		internal Vector3 min => transform.position - (Vector3)size * 0.5f;
		internal Vector3 max => transform.position + (Vector3)size * 0.5f;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public bool isVisible { get; internal set; }
	}

	public class SpriteRenderer : Renderer { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>
		/// Does nothing here; Unity's PlayOneShot plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}

namespace UnityEngine.UI {
	public class Slider : Behaviour {
		public float value;
	}
}
