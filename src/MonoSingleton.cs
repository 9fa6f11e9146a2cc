using UnityEngine;

/// <summary>
/// One live instance of T: the one that woke last, else the one found in the scene, else a new
/// GameObject named after T holding a new T.
/// </summary>
public class MonoSingleton<T> : MonoBehaviourBase where T : Component
{
	protected static T _instance;

	public static bool IsNull
	{
		get { return _instance == null; }
	}

	public static T GetInstance()
	{
		if (_instance == null)
			_instance = (T)FindObjectOfType(typeof(T));
		if (_instance == null)
			_instance = new GameObject(typeof(T).Name).AddComponent<T>();
		return _instance;
	}

	public static T Instance { get { return GetInstance(); } }

	protected virtual void Awake()
	{
		_instance = this as T;
	}

	protected virtual void OnDestroy()
	{
		if (_instance == this)
			_instance = null;
	}
}
