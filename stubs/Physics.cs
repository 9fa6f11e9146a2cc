// Stand-in for the game engine's meshes, physics and cameras (UnityEngine). Not the engine: nothing
// is drawn; rays are tested against the active mesh colliders' triangles.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];

		/// <summary>
		/// Nothing is lit here, so there is nothing to do.
		/// </summary>
		public void RecalculateNormals()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class MeshRenderer : Component
	{
	}

	public class MeshCollider : Component
	{
		public Mesh sharedMesh;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 pOrigin, Vector3 pDirection)
		{
			origin = pOrigin;
			direction = pDirection.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest hit within pDistance on the triangles of the active mesh colliders, placed at
		/// their transforms; the normal is the face's, turned toward the ray.
		/// </summary>
		public static bool Raycast(Ray pRay, out RaycastHit pHit, float pDistance)
		{
			pHit = new RaycastHit { distance = pDistance };
			foreach (MeshCollider collider in Object.FindObjectsOfType(typeof(MeshCollider)))
			{
				if (collider.sharedMesh == null)
					continue;
				Vector3 position = collider.transform.position;
				Quaternion rotation = collider.transform.rotation;
				Vector3[] vertices = collider.sharedMesh.vertices;
				int[] triangles = collider.sharedMesh.triangles;
				for (int i = 0; i + 2 < triangles.Length; i += 3)
				{
					Vector3 a = position + rotation * vertices[triangles[i]];
					Vector3 edge1 = position + rotation * vertices[triangles[i + 1]] - a;
					Vector3 edge2 = position + rotation * vertices[triangles[i + 2]] - a;
					Vector3 p = Vector3.Cross(pRay.direction, edge2);
					float determinant = Vector3.Dot(edge1, p);
					if (determinant > -1E-07f && determinant < 1E-07f)
						continue;
					Vector3 s = pRay.origin - a;
					float u = Vector3.Dot(s, p) / determinant;
					Vector3 q = Vector3.Cross(s, edge1);
					float v = Vector3.Dot(pRay.direction, q) / determinant;
					float distance = Vector3.Dot(edge2, q) / determinant;
					if (u < -1E-05f || v < -1E-05f || u + v > 1.00001f || distance < 0 || distance >= pHit.distance)
						continue;
					Vector3 normal = Vector3.Cross(edge1, edge2).normalized;
					pHit.normal = Vector3.Dot(normal, pRay.direction) > 0 ? -normal : normal;
					pHit.point = pRay.origin + pRay.direction * distance;
					pHit.distance = distance;
					pHit.transform = collider.transform;
				}
			}
			return pHit.transform != null;
		}
	}

	/// <summary>
	/// A body reaching 1 below its position (a capsule 2 high): a downward move stops on the
	/// surface that a downward ray finds.
	/// </summary>
	public class CharacterController : Component
	{
		public bool isGrounded;

		public void Move(Vector3 pMotion)
		{
			Vector3 target = transform.position + pMotion;
			RaycastHit hit;
			bool ground = Physics.Raycast(new Ray(new Vector3(target.x, transform.position.y, target.z), Vector3.down), out hit, 1.01f - pMotion.y);
			isGrounded = ground && pMotion.y <= 0;
			if (isGrounded)
				target.y = hit.point.y + 1;
			transform.position = target;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active, enabled camera.
		/// </summary>
		public static Camera main
		{
			get { return (Camera)System.Array.Find(FindObjectsOfType(typeof(Camera)), camera => ((Camera)camera).enabled); }
		}

		/// <summary>
		/// The view is taken as the screen's pixels in the plane z = 0.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 pPoint)
		{
			return new Vector3(pPoint.x * Screen.width, pPoint.y * Screen.height, pPoint.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 pPoint)
		{
			return new Vector3(pPoint.x / Screen.width, pPoint.y / Screen.height, pPoint.z);
		}
	}
}
