/*
 * Shows a loading overlay and loads a level in the background. Start hides the background, text
 * and progress bar. LoadLevel shows them and runs a coroutine that copies the load progress into
 * the bar once per frame until the level is loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace CraftGame
{
    public class LoadingScreen : MonoBehaviour
    {

        //GameObjects
        public GameObject background;
        public GameObject text;
        public GameObject bar;
        public Image progressBar;
        float loadProgress;
        public void LoadLevel(string pLevelName)
        {
            StartCoroutine(DisplayLoadingScreen(pLevelName));
        }

        IEnumerator DisplayLoadingScreen(string pLevelName)
        {

            background.SetActive(true);
            text.SetActive(true);
            progressBar.enabled = true;
            bar.SetActive(true);
            // Application.LoadLevelAsync reports progress from 0 to 1, which maps straight onto
            // the image fill amount.
            AsyncOperation async = Application.LoadLevelAsync(pLevelName);
            while (!async.isDone)
            {
                loadProgress = async.progress;
                progressBar.fillAmount =  loadProgress;
                // Yielding null resumes the loop on the next frame, so the bar updates once per
                // frame.
                yield return null;
            }

        }

        void Start()
        {
            background.SetActive(false);
            text.SetActive(false);
            progressBar.enabled = false;
            bar.SetActive(false);
        }

        void Update()
        {
            
        }
    }
}
