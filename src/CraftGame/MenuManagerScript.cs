/*
 * Drives the in-game menus: the HUD, pause, save, load and block-type panels, all registered by
 * name with the CMenuManager base. Pausing turns off every player input component. Continuing
 * hands control back to GameManager.initController, which enables the controls for the platform.
 * Saving passes the world map and player position to SaveManager. Loading sets the same
 * SceneManager fields as the main menu before reloading the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CraftGame;
using SysaRel;

namespace CraftGame
{

    public class MenuManagerScript : SysaRel.CMenuManager
    {

        //GameObjects
        public GameObject ui;
        public GameObject pouseMenu;
        public GameObject saveMenu;
        public GameObject loadMenu;
        public GameObject blockTypeMenu;

        public Texture2D emptyProgressBar;
        public Texture2D fullProgressBar;
        public Texture2D menuBcg;

        public LoadingScreen loadingScreen;

        public GameObject[] saveSlots = new GameObject[4];

        public GameObject saveGameInfoTxt;

        AsyncOperation async;

        GameManager gm;
        GameScript gs;
        SceneManager sm;

        private float nativeWidth = 1920;
        private float nativeHeight = 1080;


        private Dictionary<string, GameObject> listMenus = new Dictionary<string, GameObject>();
        private string activeMenu = string.Empty;

        public MenuManagerScript() : base(1.0f) {
        }

        void Start()
        {
            gm = MonoSingleton<GameManager>.GetInstance();
            gs = MonoSingleton<GameScript>.GetInstance();

            sm = MonoSingletonPersistent<SceneManager>.GetInstance();

            // Every panel starts hidden before registration; only "ui" is then shown.
            pouseMenu.SetActive(false);
            saveMenu.SetActive(false);
            loadMenu.SetActive(false);
            blockTypeMenu.SetActive(false);

            CreateMenu("ui", ui);
            CreateMenu("pouseMenu", pouseMenu);
            CreateMenu("saveMenu", saveMenu);
            CreateMenu("loadMenu", loadMenu);
            CreateMenu("blockTypeMenu", blockTypeMenu);
            SetActiveMenu("ui");

            // Time.timeScale is global and survives scene loads, so it is reset to normal speed.
            Time.timeScale = 1.0f;
        }

        void Awake()
        {
        }

        void OnEnable() {
            SaveManager.SetAvaliableSaveSlots(saveSlots);
        }

        void Update()
        {

        }

        public void ShowMenu(string pMenuName)
        {
            // The slots are refreshed right before the load menu opens, so the list reflects saves
            // made during this session.
            if (pMenuName == "loadMenu")
            {
                SaveManager.SetAvaliableSaveSlots(saveSlots);
            }

            if (pMenuName == "saveMenu")
            {
                // This hides the "saved" notice left on from an earlier successful save.
                saveGameInfoTxt.SetActive(false);
            }

            CloseActualMenu();
            SetActiveMenu(pMenuName);
        }

        /// <summary>
        /// Called from the block-type menu. It changes the block PlayerIO builds with, then returns
        /// to the HUD.
        /// </summary>
        public void SelectBlockType(byte pBlockType)
        {
            gm.player.GetComponent<PlayerIO>().SetBlockType(pBlockType);
            CloseActualMenu();
            SetActiveMenu("ui");
            Time.timeScale = 1.0f;
        }

        //On continue game
        public void ClosePouseMenu()
        {
            CloseActualMenu();
            SetActiveMenu("ui");
            // ContinueGame runs after the HUD is reactivated, so input comes back together with
            // the HUD.
            ContinueGame();
            Time.timeScale = 1.0f;
        }

        public void SaveWorld(string pSaveName)
        {
            // The notice is shown only when SaveManager reports success; on failure only a log
            // line is written.
            if (SaveManager.SaveWorld(pSaveName, gm.world.map, gm.player.transform.position))
            {
                Debug.Log("SAVE OK!");
                saveGameInfoTxt.SetActive(true);
            }
            else
            {
                Debug.Log("SAVE FAIL");
            }
        }

        public void LoadWorld(string pSaveName)
        {
            sm.generateNewWorld = false;
            sm.loadResourcesWorld = false;
            sm.saveName = pSaveName;
            loadingScreen.LoadLevel("CraftGame");
        }

        IEnumerator LoadALevel() {
            yield return async;
        }

        /// <summary>
        /// This loads the level synchronously, without the loading screen. Only generateNewWorld is
        /// set; loadResourcesWorld and saveName keep whatever values they already had.
        /// </summary>
        public void GenarateNewWorld()
        {
            Debug.Log("NEW WORLD");
            sm.generateNewWorld = true;
            Application.LoadLevel("CraftGame");
        }

        public void PouseGame()
        {

            // Both the touch and keyboard controllers are turned off whatever the platform.
            // initController later enables only the one that suits it.
            gm.player.GetComponent<FPSInputController>().enabled = false;
            gm.player.GetComponent<FPSTouchController>().enabled = false;
            gm.player.GetComponent<PlayerIO>().enabled = false;
            gm.player.GetComponent<MouseLook>().enabled = false;
            Camera.main.GetComponent<MouseLook>().enabled = false;
            CloseActualMenu();
            SetActiveMenu("pouseMenu");
            EVRIVIK.InterstitialAd.Show();
        }

        /// <summary>
        /// The platform's controllers come from initController; PlayerIO is re-enabled separately
        /// because initController does not touch it.
        /// </summary>
        private void ContinueGame()
        {
            gm.initController();
            gm.player.GetComponent<PlayerIO>().enabled = true;
        }

        public void BuildLines()
        {
            // PlayerIO reads this flag every frame. Turning it off also clears any line that was
            // started.
            gm.buildLine = !gm.buildLine;
        }

        void OnGUI()
        {

        }
    }
}
