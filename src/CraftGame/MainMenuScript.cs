/*
 * Drives the main menu. It registers the main, load and new-world panels with the CMenuManager
 * base and switches between them by name. Every way of starting a game sets generateNewWorld,
 * loadResourcesWorld and saveName on the shared SceneManager, then loads the CraftGame level
 * through the loading screen.
 */
using UnityEngine;
using System.Collections.Generic;
using SysaRel;
using System.Collections;
using MelleNex;
using UnityEngine.UI;

namespace CraftGame
{

    public class MainMenuScript : SysaRel.CMenuManager
    {
        //GameObjects
        public GameObject mainMenu;
        public GameObject loadMenu;
        public GameObject newWorldMenu;
        public GameObject newWorldCanvas;
        public LoadingScreen loadingScreen;
        //MainMenu

        private SceneManager sm;
        public Texture2D emptyProgressBar;
        public Texture2D fullProgressBar;
        public Texture2D menuBcg;
        //Load Save Menu
        public GameObject[] saveSlots = new GameObject[4];



        // async loading
        AsyncOperation async;

        public MainMenuScript() : base(1.0f) {
        }

        float nativeWidth = 1920;
        float nativeHeight = 1080;

        // Use this for initialization
        void Start()
        {
            // The SceneManager instance comes from MonoSingletonPersistent, which holds the load
            // settings written below.
            sm = MonoSingletonPersistent<SceneManager>.GetInstance();

            CreateMenu("mainMenu", mainMenu);
            CreateMenu("loadMenu", loadMenu);
            CreateMenu("newWorldMenu", newWorldMenu);
            // The menus must be registered by name before SetActiveMenu can select one.
            SetActiveMenu("mainMenu");

            // Time.timeScale is global and survives scene loads, so it is set back to normal speed
            // here.
            Time.timeScale = 1.0f;
            MonoSingletonPersistent<GAI>.GetInstance().LogScreen("wintercraftsnowbuild");
        }

        void OnGUI()
        {

        }

        void OnEnable() {
            // The save slot objects are handed to SaveManager again each time this component is
            // enabled.
            SaveManager.SetAvaliableSaveSlots(saveSlots);
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Loads a saved world: both flags are false and the save name selects the save.
        /// </summary>
        public void LoadWorld(string pSaveName)
        {
            Debug.Log("loading");
            sm.generateNewWorld = false;
            sm.loadResourcesWorld = false;
            sm.saveName = pSaveName;
            loadingScreen.LoadLevel("CraftGame");
        }

        IEnumerator LoadALevel() {
            yield return null;
        }

        /// <summary>
        /// Loads a map shipped with the game; NewWorldMenu passes the map's asset name here.
        /// </summary>
        public void LoadNewResourceWorld(string pWorldName) {
            newWorldCanvas.SetActive(false);
            sm.generateNewWorld = false;
            sm.loadResourcesWorld = true;
            sm.saveName = pWorldName;
            loadingScreen.LoadLevel("CraftGame");
        }

        public void ShowMenu(string pMenuName)
        {
            CloseActualMenu();
            SetActiveMenu(pMenuName);
        }

        /// <summary>
        /// Generates a fresh world; the save name is cleared because no save is read.
        /// </summary>
        public void CreateWorld() {
            newWorldCanvas.SetActive(false);
            sm.generateNewWorld = true;
            sm.loadResourcesWorld = false;
            sm.saveName = string.Empty;
            loadingScreen.LoadLevel("CraftGame");
        }

        public void QuitGame()
        {
            Application.Quit();
        }
        public void GoToMoreGames()
        {
            Application.OpenURL("http://moregames.example/game-more-url");
        }
    }
}
