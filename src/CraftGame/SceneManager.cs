using UnityEngine;

namespace CraftGame
{
    /// <summary>
    /// Carries the menu's choice of world into the level "CraftGame": a generated world, a bundled
    /// map, or the save named saveName.
    /// </summary>
    public class SceneManager : MonoSingletonPersistent<SceneManager>
    {
        public bool generateNewWorld;
        public bool loadResourcesWorld;
        public string saveName;
    }
}
