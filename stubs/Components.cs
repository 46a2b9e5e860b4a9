// Stand-in for the Unity engine's components: plain rigidbody physics, box colliders, renderers,
// animations, particle systems, audio and the camera. Nothing is drawn or heard: a one-shot sound
// writes a log line.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>Kept as a flag only: the stand-in has no gravity.</summary>
		public bool useGravity;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;

		internal void Step(float dt)
		{
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			transform.position += velocity * dt;
		}
	}

	/// <summary>An axis-aligned box of the given size around the object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Bounds bounds => new Bounds(transform.position + center, size);
	}

	public class Collision { }

	public class Renderer : Component
	{
		public bool enabled = true;
		internal bool visible;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public readonly HashSet<string> playing = new HashSet<string>();
		// Every clip is on layer 0 here, so Play stops the others (PlayMode.StopSameLayer); Blend leaves them playing.
		public void Play() => Play("default");
		public void Play(string animation)
		{
			playing.Clear();
			playing.Add(animation);
		}
		public void Blend(string animation) => playing.Add(animation);
		public bool IsPlaying(string animation) => playing.Contains(animation);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if (enabled && gameObject.activeInHierarchy && clip != null) Engine.Log("sound " + clip.name);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}
}
