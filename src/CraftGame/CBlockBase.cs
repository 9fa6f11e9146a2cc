/*
 * Stores one block type's properties and picks atlas tile positions for its six faces from its UV
 * type. The texture atlas is treated as a 16 by 16 grid, so every tile step is 1/16 in UV space.
 */
using UnityEngine;

namespace CraftGame
{
	public class CBlockBase 
	{
		
		public  string name;
		public  float toughness;
		private  bool permeable;
		private  bool transparent;
		public  EBlockCategory category;
		public  EUVType uvType;
		public  Vector2 uvBase;
		private float textureOffset= 1.0f / 16.0f;
	
		
		
		public CBlockBase(string pName, float pToughness, bool pPermeable, bool pTransparent, EBlockCategory pCategory, EUVType pUVType ,Vector2 pUVBasePos)
		{
			name = pName;
			toughness = pToughness;
			permeable = pPermeable;
			transparent = pTransparent;
			category = pCategory;
			uvType = pUVType;
			// The field initializer runs before the constructor body, so textureOffset is already
			// 1/16 here. This turns grid cells into atlas fractions: cell (3, 2) becomes (0.1875,
			// 0.125).
			uvBase = new Vector2(textureOffset * pUVBasePos.x, textureOffset * pUVBasePos.y );
			
		}
	
		
		public virtual void Action()
		{
			Debug.LogError ("NOT IMPLEMENTED");
		}
		
		
		/// <summary>
		/// Returns one UV origin per face slot, 0 to 5. Each extra tile a type needs is the next
		/// cell to the right in the same atlas row as uvBase.
		/// </summary>
		public virtual Vector2[] GetUVCoortinates()
		{
			
			Vector2[] uvs = new Vector2[6];
			switch(uvType)
			{
			case EUVType.six:
				for (int i = 0; i < uvs.Length; i++) {
					uvs [i] = uvBase;
				}
				break;
			case EUVType.four_two:
				uvs [0] = uvBase;
				uvs [1] = uvBase;
				uvs [2] = uvBase;
				uvs [3] = uvBase;
				// One cell right of the base: with uvBase.x 0.1875, slots 4 and 5 get x 0.25.
				uvs [4] = new Vector2(uvBase.x + textureOffset, uvBase.y); //moved
				uvs [5] = new Vector2(uvBase.x + textureOffset, uvBase.y); // moved
				break;
				
			case EUVType.four_top_bottom:
				uvs [0] = uvBase;
				uvs [1] = uvBase;
				uvs [2] = uvBase;
				uvs [3] = uvBase;
				uvs [4] = new Vector2(uvBase.x + textureOffset, uvBase.y); //moved
				uvs [5] = new Vector2(uvBase.x + textureOffset*2, uvBase.y); //moved
				break;
			// This type uses four cells in a row. Slots 1 to 3 use the base, slot 4 uses base+1,
			// slot 5 uses base+2 and slot 0 uses base+3.
			case EUVType.three_top_bottom_front:
				uvs [0] = new Vector2(uvBase.x + textureOffset*3, uvBase.y); //moved
				uvs [1] = uvBase;
				uvs [2] = uvBase;
				uvs [3] = uvBase;
				uvs [4] = new Vector2(uvBase.x + textureOffset,    uvBase.y); //moved
				uvs [5] = new Vector2(uvBase.x + textureOffset*2,  uvBase.y); //moved
				break;
				
			// A type with no case leaves every slot at Vector2.zero, the array default.
			default:
				break;
			}
			
			return uvs;
			
		}
		
		public bool isPermeable()
		{
			return permeable;
		}
		
		public bool isTransparent()
		{
			return transparent;
		}
		
		
		
		
	
		
	}
}
