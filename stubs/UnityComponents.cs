// Stand-in for the Unity engine's built-in components and assets: 2D physics bodies and colliders,
// renderers, particles, audio, animator, camera, canvas group, sprites, clips and text assets.
// They keep their state; nothing is drawn, and an AudioSource prints the clip it plays.
using System;

namespace UnityEngine
{
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
	}

	public sealed class Rigidbody2D : Component
	{
		RigidbodyType2D m_BodyType;
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1f;
		public float angularDrag = 0.05f;
		public float mass = 1f;
		public Vector2 centerOfMass;

		public RigidbodyType2D bodyType {
			get { return m_BodyType; }
			set {
				m_BodyType = value;
				if (value == RigidbodyType2D.Static) { velocity = Vector2.zero; angularVelocity = 0f; }
			}
		}

		public bool isKinematic {
			get { return m_BodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		public void AddForce(Vector2 force)
		{
			// Velocity changes at once by force / mass * fixedDeltaTime, whereas Unity accumulates
			// the force and applies it in the next physics step.
			if (m_BodyType == RigidbodyType2D.Dynamic) velocity += force / mass * Time.fixedDeltaTime;
		}

		internal void Step(float dt)
		{
			if (m_BodyType == RigidbodyType2D.Static) return;
			if (m_BodyType == RigidbodyType2D.Dynamic) velocity += Physics2D.gravity * gravityScale * dt;
			transform.position = transform.position + (Vector3)(velocity * dt);
			// angularDrag is never applied and no collision is resolved here, unlike Unity's
			// physics step.
			transform.Rotate(0f, 0f, angularVelocity * dt);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public sealed class CircleCollider2D : Collider2D { }
	public sealed class BoxCollider2D : Collider2D { }

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public sealed class Collision2D
	{
		public Collision2D(Collider2D other, Vector2 point)
		{
			collider = other;
			contacts = new[] { new ContactPoint2D { point = point } };
		}

		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;
		public ContactPoint2D[] contacts { get; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class TrailRenderer : Renderer
	{
		public Color startColor = Color.white, endColor = Color.white;
		public void Clear() { }
	}

	public sealed class LineRenderer : Renderer { }

	public sealed class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		float m_Rate = 10f;

		public void Play() { }
		public void Stop() { }
		public void Clear() { }
		public EmissionModule emission => new EmissionModule(this);

		public struct EmissionModule
		{
			readonly ParticleSystem m_System;
			internal EmissionModule(ParticleSystem system) { m_System = system; }
			public float rateOverTime { get { return m_System.m_Rate; } set { m_System.m_Rate = value; } }
		}
	}

	public sealed class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play()
		{
			Console.WriteLine("[sound] " + (clip != null ? clip.name : "(none)") + (loop ? " (loop)" : ""));
		}

		public void Stop() { }
	}

	public sealed class Animator : Behaviour { }

	public sealed class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
	}

	public sealed class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.Objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		/// <summary>Orthographic: the screen's height spans twice orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			// The result keeps p.z as its z and ignores the camera's rotation, whereas Unity reads
			// p.z as a distance in front of the camera.
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static float dpi { get; set; } = 320f;
	}
}
