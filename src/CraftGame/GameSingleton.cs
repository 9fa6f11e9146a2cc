/*
 * Keeps a registry of instantiated objects keyed by name, in two forms: one object per name, or a
 * growing list of objects per name. It also tracks the current score and keeps the best score in
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CraftGame
{
    public class GameSingleton<T> : MonoSingleton<T> where T : Component
    {
        /// <summary>
        /// Holds one live instance per name; re-creating a name replaces and destroys the old
        /// instance.
        /// </summary>
        Dictionary<string, GameObject> listGameObjects = new Dictionary<string, GameObject>();
        /// <summary>
        /// Lists stay registered even after all their objects are removed.
        /// </summary>
        Dictionary<string, List<GameObject>> listGameObjectsOfList = new Dictionary<string, List<GameObject>>();

        //Score
        int playerScore;

    //Funkce vytvoří instanci objektu
	public T InstantiateGameObject<T>(string pName,GameObject pObject) where T : Component {
        // Returns null when the named object comes back null, and the component of type T
        // otherwise.
        GameObject tempObj = InstantiateGameObject(pName, pObject);

        if (tempObj == null)
            return null;

        return tempObj.GetComponent<T>();
	}

    public GameObject InstantiateGameObject(string pName, GameObject pObject)
    {
        // The old instance under this name is destroyed and its key removed first, so the Add
        // below never meets a duplicate key.
        DestroyGameObject(pName);
        GameObject tempObj = GameObject.Instantiate(pObject) as GameObject;
        listGameObjects.Add(pName, tempObj);

        return tempObj;
    }

    public GameObject GetGameObject(string pName)
    {
        // Logs and returns null for an unknown name instead of throwing.
        if (listGameObjects.ContainsKey(pName))
        {
            return listGameObjects[pName];
        }
        else
        {
            Debug.Log("OBJEKT NENALEZEN");
            return null;
        }
    }

    public void DestroyGameObject(string pName)
    {
        if (listGameObjects.ContainsKey(pName))
        {
            GameObject.Destroy(listGameObjects[pName]);
            listGameObjects.Remove(pName);
        }
    }

    //OBJECTY PRO SEZNAMY....
    public GameObject InstantiateGameObjectOfList(string pName, GameObject pObject)
    {
        // The first object under a new name creates its list; later objects are appended to it.
        // Nothing is ever replaced here.
        GameObject tempObj = null;

        if (listGameObjectsOfList.ContainsKey(pName))
        {
            List<GameObject> tempList = listGameObjectsOfList[pName];
            tempObj = GameObject.Instantiate(pObject) as GameObject;
            tempList.Add(tempObj);
        }
        else
        {
            List<GameObject> tempList = new List<GameObject>();
            tempObj = GameObject.Instantiate(pObject) as GameObject;
            tempList.Add(tempObj);
            listGameObjectsOfList.Add(pName, tempList);
        }

        return tempObj;
    }

    public List<GameObject> GetGameObjectOfList(string pName)
    {

        if (listGameObjectsOfList.ContainsKey(pName))
        {
            return listGameObjectsOfList[pName];
        }
        else
        {
            Debug.Log("OBJEKT NENALEZEN");
            return null;
        }
    }

    public GameObject[] GetGameObjectOfListToArray(string pName)
    {

        List<GameObject> list = GetGameObjectOfList(pName);
        return list.ToArray();
    }

    /// <summary>
    /// Does nothing, and does not destroy the object, when the name has no list. Otherwise the
    /// object is destroyed even if it was not in that list.
    /// </summary>
    public void DestroyGameObjectOfList(string pName, GameObject pRemoveGameObject)
    {
        List<GameObject> listOfGameObjects = null;
        listGameObjectsOfList.TryGetValue(pName, out listOfGameObjects);

        if (listOfGameObjects != null)
        {
            listOfGameObjects.Remove(pRemoveGameObject);
            GameObject.Destroy(pRemoveGameObject);
        }
    }



    //SCORE

    public void SetScore(int pScore)
    {
        // The current score is always stored. The saved record only rises. For example, with a
        // record of 50, SetScore(30) keeps 50 and SetScore(70) writes 70. The first call ever
        // writes its score unconditionally.
        playerScore = pScore;

        if (PlayerPrefs.HasKey("Player Score"))
        {
            int recordScore = PlayerPrefs.GetInt("Player Score");
            if (playerScore > recordScore)
            {
                PlayerPrefs.SetInt("Player Score", playerScore);
            }

        }
        else
        {
            PlayerPrefs.SetInt("Player Score", playerScore);
        }
    }

    public int GetRecordScore()
    {
        // Before any record exists, the current score serves as the record.
        if (PlayerPrefs.HasKey("Player Score"))
        {
            return PlayerPrefs.GetInt("Player Score");
        }
        else
        {
            return playerScore;
        }
    }

    public int GetActualScore()
    {
        return playerScore;
    }




    }
}
