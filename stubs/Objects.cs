// Stand-in for the game engine (UnityEngine): its objects, components, behaviours and transforms.
// Not the engine: only what the scripts, the example and the tests call, behaving as the engine
// does where the scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		public static void Destroy(Object pObject)
		{
			Engine.Destroy(pObject);
		}

		/// <summary>
		/// A copy of a GameObject with its components, woken at once.
		/// </summary>
		public static Object Instantiate(Object pOriginal)
		{
			GameObject original = (GameObject)pOriginal;
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
				if (!(component is Transform))
					copy.Attach(component.Copy());
			return copy;
		}

		public static void DontDestroyOnLoad(Object pObject)
		{
			GameObject gameObject = pObject as GameObject ?? ((Component)pObject).gameObject;
			gameObject.persistent = true;
		}

		/// <summary>
		/// The components of that type on active objects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type pType)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in Engine.objects)
				if (gameObject.activeInHierarchy)
					found.AddRange(gameObject.components.FindAll(component => pType.IsInstanceOfType(component) && !component.destroyed));
			return found.ToArray();
		}

		public static Object FindObjectOfType(Type pType)
		{
			Object[] found = FindObjectsOfType(pType);
			return found.Length > 0 ? found[0] : null;
		}

		// A destroyed object equals null and converts to false, as in the engine.
		public static bool operator ==(Object pA, Object pB)
		{
			bool aNull = (object)pA == null || pA.destroyed;
			bool bNull = (object)pB == null || pB.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(pA, pB);
		}

		public static bool operator !=(Object pA, Object pB)
		{
			return !(pA == pB);
		}

		public static implicit operator bool(Object pObject)
		{
			return pObject != null;
		}

		public override bool Equals(object pOther)
		{
			return this == pOther as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;

		public Transform transform { get; private set; }

		public GameObject(string pName)
		{
			name = pName;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Adds the [RequireComponent] types first; a component added at run time wakes at once.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type pType)
		{
			foreach (RequireComponent require in pType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(require.type) == null)
					AddComponent(require.type);
			return Attach((Component)Activator.CreateInstance(pType));
		}

		internal Component Attach(Component pComponent)
		{
			pComponent.gameObject = this;
			components.Add(pComponent);
			if (!Engine.loading && activeInHierarchy)
				Engine.Wake(pComponent);
			return pComponent;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type pType)
		{
			return components.Find(component => pType.IsInstanceOfType(component) && !component.destroyed);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(component => component is T && !component.destroyed).ConvertAll(component => (T)component).ToArray();
		}

		public void SetActive(bool pValue)
		{
			bool wasActive = activeInHierarchy;
			active = pValue;
			if (!Engine.loading && wasActive != activeInHierarchy)
				Engine.Switch(this, pValue);
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find(string pName)
		{
			return Engine.objects.Find(gameObject => gameObject.name == pName && gameObject.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on each component that has it, the value converted to its parameter's
		/// type.
		/// </summary>
		public void SendMessage(string pMethodName, object pValue = null)
		{
			foreach (Component component in components.ToArray())
				Engine.Call(component, pMethodName, pValue);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// OnEnable and OnDisable follow it while the object is active.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs to the first yield now; `yield return null` then waits a frame, and an
		/// AsyncOperation waits until it is done.
		/// </summary>
		public void StartCoroutine(IEnumerator pRoutine)
		{
			if (pRoutine.MoveNext())
				Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, pRoutine));
		}
	}

	/// <summary>
	/// A child's world position and rotation follow its parent's (the parent's scale is not applied).
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting it keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public void Rotate(float pX, float pY, float pZ)
		{
			localRotation = localRotation * Quaternion.Euler(pX, pY, pZ);
		}

		public Vector3 TransformDirection(Vector3 pDirection)
		{
			return rotation * pDirection;
		}
	}
}
