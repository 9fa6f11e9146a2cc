/*
 * Holds the table of block types for the game, where a type's position in the list is its byte ID.
 * The list is filled once in Awake, and other scripts, such as chunk meshing through GetBlockType,
 * turn IDs from the world map into type data. GetBlockTypeIDs scans the same list to gather IDs by
 * category, for example the grass or flower variants. Because IDs are list indices, inserting or
 * reordering an entry renumbers every later type and changes what saved or generated map bytes
 * mean.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CraftGame {
public class CBlockManager:MonoSingleton<CBlockManager> {
	
	/// <summary>
	/// The index into this list is the block ID stored in map bytes, so it must stay below 256. The
	/// shown entries give 66 types, IDs 0 to 65.
	/// </summary>
	List<CBlockBase> blockTypes= new List<CBlockBase> { };

	public CBlockManager()
	{

	}

	void Start () {
		
	}

	/// <summary>
	/// The table is filled in Awake, so it is ready before the Start methods of objects in the
	/// scene run. ChunkScript.Start meshes its chunk right away and looks up types by ID.
	/// </summary>
	void Awake(){

		// ID 0 must stay air, because chunks skip byte 0 without looking it up and treat
		// out-of-world cells, left at the default 0, as empty. Every entry passes 1 as the second
		// argument.
		blockTypes.Add(new CBlockBase("air",1,true,true,EBlockCategory.Air,EUVType.six,new Vector2(0,0)));
		blockTypes.Add(new CBlockBase("dirt",1,false,false,EBlockCategory.Normal,EUVType.four_top_bottom,new Vector2(8,14)));
		blockTypes.Add(new CBlockBase("rock",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(0,14)));
		blockTypes.Add(new CBlockBase("sand",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(2,14)));
		blockTypes.Add(new CBlockBase("wood",1,false,false,EBlockCategory.Normal,EUVType.four_two,new Vector2(4,14)));
		blockTypes.Add(new CBlockBase("lava",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(15,0)));
		blockTypes.Add(new CBlockBase("tnt",1,false,false,EBlockCategory.Normal,EUVType.four_top_bottom,new Vector2(8,15)));
		blockTypes.Add(new CBlockBase("wall",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(7,15)));
		blockTypes.Add(new CBlockBase("branch",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(5,9)));
		blockTypes.Add(new CBlockBase("rock2",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(0,15)));
		blockTypes.Add(new CBlockBase("dirt2",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(1,14)));
		blockTypes.Add(new CBlockBase("dirt3",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(3,14)));
		blockTypes.Add(new CBlockBase("goal1",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(0,13)));
		blockTypes.Add(new CBlockBase("goal2",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(1,13)));
		blockTypes.Add(new CBlockBase("goal3",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(2,13)));
		blockTypes.Add(new CBlockBase("goal4",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(2,12)));
		blockTypes.Add(new CBlockBase("goal5",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(3,12)));
		blockTypes.Add(new CBlockBase("woodWall",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(4,15)));
		blockTypes.Add(new CBlockBase("mramor",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(5,12)));
		blockTypes.Add(new CBlockBase("stoneBrectan",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(4,13)));
		blockTypes.Add(new CBlockBase("stoneWall",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(6,12)));
		blockTypes.Add(new CBlockBase("redWall",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(7,9)));
		blockTypes.Add(new CBlockBase("egyptWall",1,false,false,EBlockCategory.Normal,EUVType.four_two,new Vector2(8,9)));
		blockTypes.Add(new CBlockBase("melon",1,false,false,EBlockCategory.Normal,EUVType.four_two,new Vector2(8,7)));
		blockTypes.Add(new CBlockBase("deconWall",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(13,9)));


		// IDs 25 to 29 are the Grass category. Like air they set both flags to true, so
		// GetBlockTypeIDs(EBlockCategory.Grass) returns 25, 26, 27, 28, 29.
		blockTypes.Add(new CBlockBase("grass1",1,true,true,EBlockCategory.Grass,EUVType.six,new Vector2(11,10)));
		blockTypes.Add(new CBlockBase("grass2",1,true,true,EBlockCategory.Grass,EUVType.six,new Vector2(12,10)));
		blockTypes.Add(new CBlockBase("grass3",1,true,true,EBlockCategory.Grass,EUVType.six,new Vector2(13,10)));
		blockTypes.Add(new CBlockBase("grass4",1,true,true,EBlockCategory.Grass,EUVType.six,new Vector2(14,10)));
		blockTypes.Add(new CBlockBase("grass5",1,true,true,EBlockCategory.Grass,EUVType.six,new Vector2(15,10)));



		// IDs 30 to 35 are Flower, and the bushes at IDs 40 and 42 below join that category.
		blockTypes.Add(new CBlockBase("flower1",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(12,15)));
		blockTypes.Add(new CBlockBase("flower2",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(13,15)));
		blockTypes.Add(new CBlockBase("flower3",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(15,15)));
		blockTypes.Add(new CBlockBase("flower4",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(12,14)));
		blockTypes.Add(new CBlockBase("flower5",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(13,14)));
		blockTypes.Add(new CBlockBase("flower6",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(14,14)));

		// This second "dirt2" has ID 36, while the first has ID 10. Names are not unique, so only
		// the index identifies a type.
		blockTypes.Add(new CBlockBase("dirt2",1,false,false,EBlockCategory.Normal,EUVType.four_top_bottom,new Vector2(8,13)));
		// Windows and flowerBlock set only the second flag to true, unlike air, grass and flowers,
		// which set both.
		blockTypes.Add(new CBlockBase("windowIron1",1,false,true,EBlockCategory.Normal,EUVType.four_two,new Vector2(10,9)));
		blockTypes.Add(new CBlockBase("windowWood1",1,false,true,EBlockCategory.Normal,EUVType.four_two,new Vector2(6,8)));
		blockTypes.Add(new CBlockBase("windowIron2",1,false,true,EBlockCategory.Normal,EUVType.four_two,new Vector2(0,9)));
		blockTypes.Add(new CBlockBase("bush",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(5,8)));
		blockTypes.Add(new CBlockBase("mramorBlack",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(5,13)));
		blockTypes.Add(new CBlockBase("bush2",1,true,true,EBlockCategory.Flower,EUVType.six,new Vector2(0,12)));
		blockTypes.Add(new CBlockBase("mramorBlue",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(1,12)));
		blockTypes.Add(new CBlockBase("wallStone1",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(5,15)));
		blockTypes.Add(new CBlockBase("wallStone2",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(6,15)));
		blockTypes.Add(new CBlockBase("wallWhite",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(6,14)));
		blockTypes.Add(new CBlockBase("yellow",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(7,14)));
		blockTypes.Add(new CBlockBase("flowerBlock",1,false,true,EBlockCategory.Normal,EUVType.six,new Vector2(15,5)));
		blockTypes.Add(new CBlockBase("goalRed",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(2,9)));
		blockTypes.Add(new CBlockBase("boxStone",1,false,false,EBlockCategory.Normal,EUVType.four_two,new Vector2(8,8)));
		blockTypes.Add(new CBlockBase("windowWood2",1,false,true,EBlockCategory.Normal,EUVType.four_two,new Vector2(3,9)));
		blockTypes.Add(new CBlockBase("windowIron3",1,false,true,EBlockCategory.Normal,EUVType.four_two,new Vector2(0,11)));
		blockTypes.Add(new CBlockBase("ice",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(2,11)));
		blockTypes.Add(new CBlockBase("wood2",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(6,10)));
		blockTypes.Add(new CBlockBase("wood3",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(7,10)));
		blockTypes.Add(new CBlockBase("boxBlack",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(6,9)));
		blockTypes.Add(new CBlockBase("boxRed",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(7,9)));
		blockTypes.Add(new CBlockBase("windowWood3",1,false,true,EBlockCategory.Normal,EUVType.four_two,new Vector2(1,10)));
		blockTypes.Add(new CBlockBase("chest",1,false,false,EBlockCategory.Normal,EUVType.four_top_bottom,new Vector2(8,10)));
		blockTypes.Add(new CBlockBase("boxWood1",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(6,3)));
		blockTypes.Add(new CBlockBase("boxWood2",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(7,3)));
		blockTypes.Add(new CBlockBase("boxWood3",1,false,false,EBlockCategory.Normal,EUVType.six,new Vector2(6,2)));
		blockTypes.Add(new CBlockBase("furnace1",1,false,false,EBlockCategory.Normal,EUVType.three_top_bottom_front,new Vector2(11,13)));
		blockTypes.Add(new CBlockBase("furnaceFire",1,false,false,EBlockCategory.Normal,EUVType.three_top_bottom_front,new Vector2(11,12)));
		blockTypes.Add(new CBlockBase("cabinet",1,false,false,EBlockCategory.Normal,EUVType.three_top_bottom_front,new Vector2(11,11)));



	}

	/// <summary>
	/// A byte ID below Count returns its entry. Any other ID logs an error and returns null, and
	/// callers such as ChunkScript call methods on the result without checking it.
	/// </summary>
	public CBlockBase GetBlockType(byte pBlockID){
		if (pBlockID < blockTypes.Count) {
			return blockTypes [pBlockID];
		} else {
			Debug.LogError("WRONG BLOCK ID");
			return null;
		}
	}

	public int GetTypesCount(){
		return blockTypes.Count;
	}


	/// <summary>
	/// Walks the whole list in ID order and keeps the indices whose category matches, so the result
	/// is sorted and is empty if no type has that category. The cast to byte is exact while the
	/// list has at most 256 entries.
	/// </summary>
	public System.Collections.Generic.List<byte> GetBlockTypeIDs(EBlockCategory pCategory){
		System.Collections.Generic.List<byte> listType= new System.Collections.Generic.List<byte>{};

		for(int i=0;i<blockTypes.Count;i++){
			if(blockTypes[i].category==pCategory) listType.Add((byte)i);
		}

		return listType;
	}


}


}
