/*
 * Base for game scripts whose gm property returns the GameManager singleton, fetched again on each
 * access.
 */
using UnityEngine;

namespace CraftGame {
    public class GameMoneBehaviour : GameMonoBehaviour<GameManager> {
        protected new GameManager gm {
            get {
                return MonoSingleton<GameManager>.GetInstance();
            }
        }
    }
}
