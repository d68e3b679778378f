// Stand-in for the game engine (no registry serves it): the built-in components that src/ calls,
// holding plain state only. No physics, audio or rendering stands behind them: the host sets what
// physics would (a wheel's rpm, a body's velocity) and delivers contacts.
using System;

namespace UnityEngine {

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	/// <summary>
	/// Keeps which clips play: Play and CrossFade make a clip the one that plays.
	/// </summary>
	public class Animation : Behaviour {
		public string clip { get; private set; }

		public void Play (string animation) {
			clip = animation;
		}

		public void CrossFade (string animation) {
			clip = animation;
		}

		public void Stop () {
			clip = null;
		}

		public void Stop (string animation) {
			if (clip == animation) {
				clip = null;
			}
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component {
		public float mass = 1f;
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;

		/// <summary>
		/// A unit of mass takes the force as a change of velocity.
		/// </summary>
		public void AddForce (Vector3 force) {
			velocity = velocity + force / mass;
		}
	}

	public class Collider : Behaviour {
	}

	public class CapsuleCollider : Collider {
	}

	public class SphereCollider : Collider {
	}

	public class CharacterController : Collider {
	}

	public class WheelCollider : Collider {
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public float radius = 0.5f;
	}

	/// <summary>
	/// What a collision reports of the other body.
	/// </summary>
	public class Collision {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Collision (GameObject other) {
			gameObject = other;
		}
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect (0f, 0f, 1f, 1f);
	}

	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class RectTransform : Component {
		public Rect rect;
	}

	public class Canvas : Behaviour {
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class RawImage : Behaviour {
		public Texture texture;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Scrollbar : Behaviour {
		float barSize = 1f;

		/// <summary>
		/// Kept within 0..1, as the engine does.
		/// </summary>
		public float size {
			get { return barSize; }
			set { barSize = Math.Clamp (value, 0f, 1f); }
		}
	}
}

namespace UnityEngine.AI {

	/// <summary>
	/// Named by a using line only.
	/// </summary>
	public class NavMeshAgent : Behaviour {
	}
}

namespace UnityEngine.EventSystems {

	/// <summary>
	/// Named by a using line only.
	/// </summary>
	public class EventSystem : Behaviour {
	}
}
