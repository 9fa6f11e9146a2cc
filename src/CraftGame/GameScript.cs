/*
 * Keeps the player from falling without end. Once the player drops below y = -100, it is moved
 * back up to y = 100 at the same x and z.
 */
using UnityEngine;
using SysaRel;

namespace CraftGame {
    public class GameScript : GameSingleton<GameScript> {

        //GameObjects
        GameObject mainMenu;
        public GameObject gui;

        //Menu manager
        CMenuManager menuManager;

        GameManager gm;
        GameObject player;

        void Start() {
            gm = MonoSingleton<GameManager>.GetInstance();
            player = gm.player;
        }

        /// <summary>
        /// This relies on Start having cached the player first.
        /// </summary>
        void Update() {
            if (player.transform.position.y < -100) {
                player.transform.position = new Vector3(player.transform.position.x, 100, player.transform.position.z);
            }
        }

    }
}
