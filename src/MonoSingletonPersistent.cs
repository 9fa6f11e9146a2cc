using UnityEngine;

/// <summary>
/// A MonoSingleton kept across level loads; a second one, made when a level holding it loads
/// again, destroys itself.
/// </summary>
public class MonoSingletonPersistent<T> : MonoSingleton<T> where T : Component
{
	protected override void Awake()
	{
		if (!IsNull && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}
}
