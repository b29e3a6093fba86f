// Stand-in for the Unity engine's physics and camera: box colliders, raycasts, rigidbodies that
// move under force and gravity, and the event records that the host delivers as messages
// (OnTriggerEnter, OnCollisionEnter, OnControllerColliderHit). There is no contact solver.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>An axis-aligned box of the given size, centred on its object.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Hit(Ray ray, out float distance)
		{
			float near = 0f, far = float.PositiveInfinity;
			Vector3 centre = transform.position;
			for (int i = 0; i < 3; i++)
			{
				float offset = ray.origin[i] - centre[i], direction = ray.direction[i], half = size[i] / 2f;
				if (direction == 0f)
				{
					if (Math.Abs(offset) > half)
						near = float.PositiveInfinity;
					continue;
				}
				float t1 = (-half - offset) / direction, t2 = (half - offset) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>The nearest enabled box collider of an active object along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity, distance;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
				foreach (BoxCollider box in o.components.OfType<BoxCollider>())
					if (box.enabled && box.Hit(ray, out distance) && distance < nearest)
					{
						nearest = distance;
						hitInfo.collider = box;
					}
			return hitInfo.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		Vector3 force;

		/// <summary>The force acts over the next physics step.</summary>
		public void AddForce(Vector3 force)
		{
			this.force = this.force + force;
		}

		internal void Move(float deltaTime)
		{
			velocity = velocity + (force / mass + (useGravity ? Physics.gravity : new Vector3(0f, 0f, 0f))) * deltaTime;
			force = new Vector3(0f, 0f, 0f);
			transform.position = transform.position + velocity * deltaTime;
		}
	}

	public class Collision
	{
		public Collider collider { get; private set; }

		public Collision(Collider collider)
		{
			this.collider = collider;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }

		public ControllerColliderHit(Collider collider)
		{
			this.collider = collider;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera of the first active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		/// <summary>A pixel-for-a-unit view: the ray starts that far from the camera, along its facing.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0f), transform.forward);
		}
	}
}
