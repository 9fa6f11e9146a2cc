/*
 * Generic base whose gm property fetches the MonoSingleton instance of T on every read rather than
 * caching it.
 */
using UnityEngine;

namespace CraftGame {
	public class GameMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviourBase {
		protected T gm {
			get {
				return MonoSingleton<T>.GetInstance();
			}
		}
	}
}
