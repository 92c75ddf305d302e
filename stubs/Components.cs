// Stand-in for the Unity engine (not Unity): the components, physics, sound, UI and scene calls the
// scripts make. Physics holds values only; colliders are boxes, rotation ignored.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public bool isKinematic;
		public float mass = 1;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, brakeTorque, motorTorque, rpm;
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.MaxValue); }

		// The nearest box the ray enters within the distance; a ray that starts inside a box misses it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			if (length == 0) return false;
			Vector3 d = direction * (1 / length);
			float best = maxDistance;
			foreach (BoxCollider box in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()))
			{
				Vector3 c = box.transform.position;
				float enter = float.MinValue, exit = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 }, hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
				for (int i = 0; i < 3; i++)
				{
					if (v[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) exit = float.MinValue; continue; }
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter >= 0 && enter <= best)
				{
					best = enter;
					hit.collider = box;
					hit.point = origin + d * enter;
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		// Screen points are world units: the ray starts at (x, y, camera z) along the camera's forward.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), transform.TransformDirection(Vector3.forward));
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public void Play() { Engine.Print("audio: " + name + " plays " + (clip == null ? "nothing" : clip.name)); }
		public void Stop() { Engine.Print("audio: " + name + " stops"); }
		public void PlayOneShot(AudioClip shot) { Engine.Print("audio: " + name + " one-shot " + (shot == null ? "nothing" : shot.name)); }
	}

	public class Animation : Behaviour
	{
		public string playing;

		// Printed when the clip changes, not on every frame a script asks for the same one.
		public void Play(string animation)
		{
			if (playing == animation) return;
			playing = animation;
			Engine.Print("animation: " + name + " " + animation);
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public static class Resources
	{
		// No art ships: a blank placeholder named by the path.
		public static Object Load(string path, Type type) { return new Sprite { name = path }; }
	}

	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Behaviour
	{
		public Image image { get { return GetComponent<Image>(); } }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.Request(sceneName); }
	}
}
