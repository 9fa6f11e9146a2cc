/*
 * Lists the maps shipped as TextAssets under Resources/CraftGame/Maps and draws them as a
 * scrollable column of IMGUI buttons. Clicking a button passes that map's asset name to
 * MainMenuScript.LoadNewResourceWorld.
 */
using UnityEngine;
using System.Collections.Generic;
using CraftGame;

namespace CraftGame
{
    public class NewWorldMenu : GameMoneBehaviour
    {

        public Texture2D btnTexture;
        public GameObject mainMenuManager;
        List<TextAsset> saves = new List<TextAsset>();
        float slideValue;

        float nativeWidth = 1920;
        float nativeHeight = 1080;
        
        // Use this for initialization
        void Start()
        {
            // Resources.LoadAll scans the folder once here; the list is not refreshed later.
            Object[] obj = Resources.LoadAll("CraftGame/Maps", typeof(TextAsset));

            for (int i = 0; i < obj.Length; i++)
            {
                saves.Add((TextAsset)obj[i]);
            }

        }

        void OnGUI()
        {
            //layout
            //CHANGE LAYOUT SCALE
            //create scale
            float scaleX = Screen.width/nativeWidth;
            // Layout is written for a 1920x1080 design. For example, on a 1280x720 screen both
            // scales are about 0.667.
            float scaleY = Screen.height/nativeHeight;

            //apply scale
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scaleX, scaleY, 1.0f));


            // Each button is drawn at 1.5 times the texture size; a 200-pixel-high texture gives
            // rows 300 units apart.
            Vector2 size = new Vector2(btnTexture.width * 1.5f, btnTexture.height * 1.5f);
            GUIStyle style = new GUIStyle();
            GUIStyle styleText = new GUIStyle();
            styleText.fontSize = 40;
            styleText.alignment = TextAnchor.MiddleCenter;

            // The scrollbar appears only with two or more maps. Its value runs between 0 and the
            // total height of all rows.
            if (saves.Count >= 2)
            {
                GUI.skin.verticalScrollbar.fixedWidth = 40;
                GUI.skin.verticalScrollbarThumb.fixedWidth = 40;
                slideValue = GUI.VerticalScrollbar(new Rect(1650, 300, 200, 600), slideValue, 500, size.y * saves.Count, 0);
            }


            for (int i = 0; i < saves.Count; i++)
            {
                // The rows shift up by the scroll value. For example, with 300-unit rows, row 2
                // sits at y = 800 and is hidden until scrolling by 100 brings it to 700.
                Vector2 position = new Vector2(1000, 200 + size.y * i - slideValue);
                // Only rows strictly between y = 150 and y = 800 are drawn or clickable.
                if (position.y > 150 && position.y < 800)
                {
                    GUI.DrawTexture(new Rect(position.x, position.y, size.x, size.y), btnTexture);
                    GUI.Label(new Rect(position.x, position.y, size.x, size.y), saves[i].name, styleText);
                    // The button uses an empty style, so it is an invisible click area over the
                    // texture and label drawn in the same rect.
                    if (GUI.Button(new Rect(position.x, position.y, size.x, size.y), string.Empty, style))
                    {
                        mainMenuManager.GetComponent<MainMenuScript>().LoadNewResourceWorld(saves[i].name);
                    }
                }

            }

        }
    }
}
