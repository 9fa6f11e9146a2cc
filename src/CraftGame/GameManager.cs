/*
 * Holds the world, chunk and generation settings and the scene object references that other
 * scripts reach through the GameManager singleton. It also switches the player's input components
 * to suit the platform. Start sets up the controllers first, then looks up the world and block
 * manager singletons.
 */
using UnityEngine;

namespace CraftGame
{
    public class GameManager : GameSingleton<GameManager>
    {
        //world settings
        public int worldHeight;

        public int worldWidth;
        public int worldDepth;

        public int chunkHeight;

        public int chunkWidth;
        public int chunkDepth;

        // update/delete around chunk
        public int viewSize;

        //Show lines buid on click
        public bool buildLine;

        //world generator
        public float grassProbability;

        //GameObjects
        public GameObject player;

        public GameObject camera;

        public MenuManagerScript menuManager;

        //Map
        public CBlockManager blockManager;

        public WorldScript world;


        void Start()
        {
            // The controllers are set up before the world and block manager singletons are looked
            // up.
            initController();
            world = MonoSingleton<WorldScript>.GetInstance();
            blockManager = MonoSingleton<CBlockManager>.GetInstance();
        }

        public void initController()
        {
            // The editor check comes first, so the editor always gets keyboard and mouse input,
            // even with a mobile build target. On a platform that is neither, the components are
            // left as they are. When the pause menu closes, this is called again to turn the right
            // controls back on.
            if (Application.isEditor)
            {
                player.GetComponent<FPSTouchController>().enabled = false;
                player.GetComponent<FPSInputController>().enabled = true;
                player.GetComponent<MouseLook>().enabled = true;
                camera.GetComponent<MouseLook>().enabled = true;
            }
            else if (Application.isMobilePlatform)
            {
                player.GetComponent<FPSTouchController>().enabled = true;
                player.GetComponent<FPSInputController>().enabled = false;
                player.GetComponent<MouseLook>().enabled = false;
                camera.GetComponent<MouseLook>().enabled = false;
            }
        }
    }
}
