/*
 * Keeps menu objects by name and shows one at a time while pausing the game through
 * Time.timeScale. Opening sets the scale to 0 and closing, resetting or loading a scene restores
 * defaultScaleTime.
 */
using UnityEngine;
using System.Collections.Generic;
namespace SysaRel {
	public class CMenuManager : MonoBehaviour {

		public List<GameObject> buttons=new List<GameObject>{};

		Dictionary<string, GameObject> listMenus = new Dictionary<string, GameObject> {  };
	

		public float defaultScaleTime {
						get;
						set;
				}

		string actualMenu;
		bool activePause = false;
	
	
		public CMenuManager(float pDefaultTimeScale = 1f)
		{
			this.defaultScaleTime = pDefaultTimeScale;
		}

		void Start () {
		
		}
	
		void Update () {


		}

		public bool IsActiveMenus()
		{
			return activePause;
		}


		/// <summary>
		/// Dictionary.Add throws if the name is already registered.
		/// </summary>
		public void CreateMenu(string pName,GameObject pMenuObject){
			listMenus.Add (pName,pMenuObject);
		}


		/// <summary>
		/// Throws if no menu is open, since actualMenu is then null or empty and not a key.
		/// </summary>
		public void CloseActualMenu()
		{
			
			activePause=false;
			Time.timeScale = defaultScaleTime;
			listMenus[actualMenu].SetActive(false);
			actualMenu="";
		}



		/// <summary>
		/// A second menu opened while another is open becomes active without the first being
		/// hidden. An unknown name throws when the dictionary is indexed.
		/// </summary>
		public void SetActiveMenu(string pNameMenu){

			// If the menu we're trying to activate is already active?
			if(pNameMenu==actualMenu)
				return;
		

			// set the mode to the actual mode
			activePause=true;
			actualMenu=pNameMenu;
		
			
			Time.timeScale=0;


			listMenus[actualMenu].SetActive(true);
		

		}

		public void ResetGame()
		{
			actualMenu="";
			activePause=false;
			// Time.timeScale is global and outlives a scene load, so it is restored before
			// reloading.
			Time.timeScale=defaultScaleTime;
			Application.LoadLevel(Application.loadedLevel);
		}

		public void LoadScene(string pName)
		{
			actualMenu="";
			activePause=false;
			Time.timeScale=defaultScaleTime;
			Application.LoadLevel(pName);
		}
	 



	}

}
