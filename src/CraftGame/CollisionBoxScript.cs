/*
 * Places and sizes four wall objects around the world's x and z bounds, using the world dimensions
 * from GameManager, once at start.
 */
using UnityEngine;

namespace CraftGame {
public class CollisionBoxScript : MonoBehaviour {

	public GameObject front;
	public GameObject back;
	public GameObject left;
	public GameObject right;
	GameManager gm;

		// Use this for initialization
		void Start () {

		gm = MonoSingleton<GameManager>.GetInstance ();

		// Each wall spans the full world height; front and back span the width and lie at z=-1 and
		// z=worldDepth-1.
		front.transform.position=new Vector3(gm.worldWidth/2,gm.worldHeight/2,-1);
		front.transform.localScale=new Vector3(gm.worldWidth,gm.worldHeight,2);
	
		back.transform.position=new Vector3(gm.worldWidth/2,gm.worldHeight/2,gm.worldDepth-1);
		back.transform.localScale=new Vector3(gm.worldWidth,gm.worldHeight,2);

		left.transform.position=new Vector3(gm.worldWidth,gm.worldHeight/2,gm.worldDepth/2);
		left.transform.localScale=new Vector3(2,gm.worldHeight,gm.worldDepth);
	
		right.transform.position=new Vector3(-1,gm.worldHeight/2,gm.worldDepth/2);
		right.transform.localScale=new Vector3(4,gm.worldHeight,gm.worldDepth);

	}
	

}

}
