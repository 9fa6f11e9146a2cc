using UnityEngine;

/// <summary>
/// Base of the project's behaviours that GameMonoBehaviour can look up as singletons.
/// </summary>
public class MonoBehaviourBase : MonoBehaviour
{
}
