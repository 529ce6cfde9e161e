// Stand-in for the Unity engine's physics and effects: Collider (as a box), Rigidbody (gravity), Physics.Raycast, ParticleSystem (its forward ray hits), LineRenderer, Renderer, Material.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An axis-aligned box of the given size around the object's position.</summary>
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (var go in Engine.Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components)
				{
					var col = c as Collider;
					if (col == null || !col.enabled) continue;
					float d;
					if (Hit(ray, col, out d) && d <= best)
					{
						best = d;
						found = true;
						hitInfo = new RaycastHit { collider = col, point = ray.origin + ray.direction * d };
					}
				}
			}
			return found;
		}

		private static bool Hit(Ray ray, Collider col, out float distance)
		{
			Vector3 c = col.transform.position + col.center;
			// Only the object's own local scale sizes the box, and rotation is ignored, whereas a
			// Unity BoxCollider turns and scales with its whole transform chain.
			Vector3 half = Vector3.Scale(col.size, col.transform.localScale) * 0.5f;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { c.x - half.x, c.y - half.y, c.z - half.z }, max = { c.x + half.x, c.y + half.y, c.z + half.z };
			float tNear = 0, tFar = float.PositiveInfinity;
			distance = 0;
			bool insideBox = true;
			for (int i = 0; i < 3; i++)
			{
				if (o[i] < min[i] || o[i] > max[i]) insideBox = false;
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { var t = t1; t1 = t2; t2 = t; }
				tNear = Math.Max(tNear, t1);
				tFar = Math.Min(tFar, t2);
				if (tNear > tFar) return false;
			}
			// A ray that starts inside a collider does not hit it.
			if (insideBox) return false;
			distance = tNear;
			return true;
		}

		/// <summary>Gravity on free rigidbodies, and particles hitting what their system's forward ray hits.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (var go in Engine.Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components.ToArray())
				{
					var body = c as Rigidbody;
					if (body != null && body.useGravity && !body.isKinematic)
					{
						// Velocity changes by gravity alone here; mass, drag and collisions take
						// no part, whereas Unity slows a body by its drag and stops it at
						// colliders.
						body.velocity = body.velocity + new Vector3(0, -9.81f, 0) * dt;
						go.transform.position = go.transform.position + body.velocity * dt;
					}
					var particles = c as ParticleSystem;
					RaycastHit hit;
					if (particles != null && particles.enableEmission && Raycast(new Ray(go.transform.position, go.transform.forward), out hit, float.PositiveInfinity))
						Engine.SendAll(hit.collider.gameObject, "OnParticleCollision", go);
				}
			}
		}
	}

	public class ParticleSystem : Component
	{
		public float startSpeed = 5;
		public bool enableEmission = true;
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public Vector3[] positions = new Vector3[2];
		public float startWidth, endWidth;
		public Color startColor = Color.white, endColor = Color.white;

		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}
}
