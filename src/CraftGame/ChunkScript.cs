/*
 * Builds the visible mesh and the collision mesh for one box-shaped chunk of the voxel world.
 * Start copies the chunk's slice of the world map into chunkMap and calls Regenerate. Regenerate
 * keeps only blocks with an exposed neighbour and hands each one to DrawBlock for cubes or
 * DrawPermeableBlock for crossed quads. Both paths add quads through DrawFace, which fills shared
 * vertex, triangle and UV lists that become the meshes. SetBlock writes a change into both
 * chunkMap and the world map, then rebuilds this chunk and, when a block is removed on a border,
 * the chunk beside it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CraftGame {
[RequireComponent(typeof(MeshCollider))]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class ChunkScript : MonoBehaviour {
	/// <summary>
	/// Local copy of block IDs, indexed [x, y, z] from 0 up to width, height and depth. It is read
	/// by the face tests, while IsSurfaceBlock reads the world map.
	/// </summary>
	public byte[,,] chunkMap ;

	int height;
	int width;
	int depth;
	
	GameManager gm;
	WorldScript world;
	Mesh mesh;
	MeshCollider meshCollider;
	Mesh meshToCollide;
	
	/// <summary>
	/// Scratch buffers rebuilt on every Regenerate; vertex i pairs with uv entry i, and tris holds
	/// indices into verts.
	/// </summary>
	List<Vector3> verts = new List<Vector3>();
	List<int> tris = new List<int>();
	List<Vector2> uv = new List<Vector2>();

	/// <summary>
	/// Geometry for the collider only; it gets the same vertices as the render mesh but triangles
	/// only for non-permeable faces.
	/// </summary>
	List<Vector3> vertsToCollide = new List<Vector3>();
	List<int> trisToCollide = new List<int>();
	
	/// <summary>
	/// Edge length in UV units added to a face's UV base to reach its opposite corners.
	/// </summary>
	float txturePartSize=0.0624f;
	/// <summary>
	/// Distance that inner faces are pushed inside the cube, so they do not sit on the same plane
	/// as the outer faces.
	/// </summary>
	float backFaceOffset=0.0001f;
	
	void Start(){

		// Reparenting keeps the world position, which later maps local cells to world cells.
		gameObject.transform.parent = MonoSingleton<WorldScript>.GetInstance ().transform;

		gm = MonoSingleton<GameManager> .GetInstance ();
		world =MonoSingleton<WorldScript>.GetInstance();


		mesh = new Mesh ();
		this.GetComponent<MeshFilter>().mesh = mesh;
		meshCollider = GetComponent<MeshCollider> ();
		meshToCollide = new Mesh ();

		height = gm.chunkHeight;
		width = gm.chunkWidth;
		depth = gm.chunkDepth;
		
		// Dimensions must be read from GameManager before allocation; SetChunkMap and Regenerate
		// loop over these same bounds.
		chunkMap = new byte[width, height, depth];
		SetChunkMap ();

		Regenerate ();


		
	}

	/// <summary>
	/// Copies world.map into chunkMap cell by cell. Cells that fall outside the world are skipped
	/// and keep the byte default 0, which is air.
	/// </summary>
	public virtual void SetChunkMap()
	{
		for(int x=0;x<width;x++)
		{
			for(int y=0;y<height;y++)
			{
				for(int z=0;z<depth;z++)
				{
					
					// Chunk-relative coordinates are offset by the chunk's world position, for
					// example chunk at x=16 and local x=3 reads world column 19.
					if(!(transform.position.x+x<0 || transform.position.y+y<0 || transform.position.z+z<0 ||
					     transform.position.x+x>=gm.worldWidth||transform.position.y+y>=gm.worldHeight||transform.position.z+z>=gm.worldDepth))
				
						chunkMap[x, y, z]=world.map[(int)transform.position.x+x, (int)transform.position.y+y, (int)transform.position.z+z];
					
				
				}
				
			}
			
		}


	}

	/// <summary>
	/// Rebuilds both meshes from scratch out of chunkMap and world.map. It is called on start,
	/// after any SetBlock, and by neighbours.
	/// </summary>
	public void Regenerate()
	{
		//Clear all the lists

			verts.Clear();
			tris.Clear();
			uv.Clear();
			vertsToCollide.Clear();
			trisToCollide.Clear();


			// Emptying the triangles before new, possibly shorter, vertex arrays are assigned
			// stops Unity from rejecting old indices that would point past the new vertices.
			mesh.triangles= tris.ToArray();
			meshToCollide.triangles= trisToCollide.ToArray();



		/*************** create and draw the blocks of the chunk ***************/

			//looping through all the blocks
			for(int x=0;x<width;x++)
			{
				for(int y=0;y<height;y++)
				{
					for(int z=0;z<depth;z++)
					{


						// Only try to draw those blocks that are in the surface
						if( IsSurfaceBlock(x, y, z)) { 



									// Air is skipped before lookup, so ID 0 never reaches
									// GetBlockType here.
									byte blockTypeID=chunkMap[x, y, z];

									// It is an air block, we aren't going to draw nothing
									if(blockTypeID==0) continue;

									CBlockBase blockType= gm.blockManager.GetBlockType(blockTypeID);

									// Permeable types, such as grass-like blocks, get crossed
									// quads instead of cube faces and, through DrawFace, no
									// collision triangles.
									if(blockType.isPermeable())
										DrawPermeableBlock(x,y,z,blockType);
									else
										DrawBlock(x,y,z,blockType);



						}
					}
				}
			}



		/**********************************************************************/
		

			
		
		
			mesh.vertices=verts.ToArray();
			mesh.triangles= tris.ToArray();
			mesh.uv= uv.ToArray();
		
			mesh.RecalculateNormals ();
		
		
			meshToCollide.vertices=vertsToCollide.ToArray();
			meshToCollide.triangles= trisToCollide.ToArray();

		
			meshToCollide.RecalculateNormals ();
		
			// Nulling first makes the collider pick up the rebuilt mesh even though the same Mesh
			// object is assigned again.
			meshCollider.sharedMesh=null;
			meshCollider.sharedMesh = meshToCollide;



	}

	// Draw the tree cross blocks where it is necessery
	void DrawPermeableBlock(int pX, int pY, int pZ, CBlockBase pBlockType)
	{

		// The center of the block
		Vector3 centerOfBlock = new Vector3 (pX, pY, pZ);
		
		Vector3 directionR;
		Vector3 directionU;
		
		Vector2[] UVBases = pBlockType.GetUVCoortinates ();

		// The cell spans x..x+1 and z-1..z. The first two quads cover the same diagonal from (x,
		// z-1) to (x+1, z) in opposite directions, so each side of the plane has a front face. The
		// last two do the same for the other diagonal. All four use UVBases[0].
		directionR = Vector3.right + Vector3.forward;
		directionU = Vector3.up;
		DrawFace (centerOfBlock + Vector3.back, directionR, directionU,pBlockType, UVBases [0]);


		directionR = Vector3.left + Vector3.back;
		directionU = Vector3.up;
		DrawFace (centerOfBlock + Vector3.right, directionR, directionU,pBlockType, UVBases [0]);


		directionR = Vector3.right + Vector3.back;
		directionU = Vector3.up;
		DrawFace (centerOfBlock, directionR, directionU,pBlockType, UVBases [0]);

	
		directionR = Vector3.left + Vector3.forward;
		directionU = Vector3.up;
		DrawFace (centerOfBlock + Vector3.right + Vector3.back, directionR, directionU,pBlockType, UVBases [0]);


	}

	// Try to draw block without 6 faces
	void DrawBlock(int pX, int pY, int pZ, CBlockBase pBlockType)
	{
		// The center of the block
		Vector3 centerOfBlock = new Vector3 (pX, pY, pZ);
		
		Vector3 directionR;
		Vector3 directionU;
		
		
		Vector2[] UVBases = pBlockType.GetUVCoortinates ();


		// A cell's cube spans [x,x+1] by [y,y+1] by [z-1,z]. A face is drawn only where the
		// neighbour is transparent or outside this chunk. UVBases indices map to -z, +z, -x, +x,
		// top and bottom faces, in that order.
		if(IsTransparent (pX,pY,pZ-1)) { //left face
			directionR = Vector3.right;
			directionU = Vector3.up;
			DrawFace (centerOfBlock + Vector3.back, directionR, directionU,pBlockType, UVBases [0]);
		}
		
		
		if(IsTransparent (pX,pY,pZ+1)) { //right face
			directionR = Vector3.left;
			directionU = Vector3.up;
			DrawFace (centerOfBlock + Vector3.right, directionR, directionU,pBlockType, UVBases [1]);
		}
		
		

		if(IsTransparent (pX-1,pY,pZ)) { //front face
			directionR = Vector3.back;
			directionU = Vector3.up;
			DrawFace (centerOfBlock, directionR, directionU,pBlockType, UVBases [2]);
		}
		
		
		if(IsTransparent (pX+1,pY,pZ)) { //rear face
			directionR = Vector3.forward;
			directionU = Vector3.up;
			DrawFace (centerOfBlock + Vector3.right + Vector3.back, directionR, directionU,pBlockType, UVBases [3]);
		}
		
	

		if(IsTransparent (pX,pY+1,pZ)) { //upper face
			directionR = Vector3.right;
			directionU = Vector3.forward;
			DrawFace (centerOfBlock + Vector3.up + Vector3.back, directionR, directionU,pBlockType, UVBases [4]);
		}
		
		
		if(IsTransparent (pX,pY-1,pZ)) { //bottom face
			directionR = Vector3.right;
			directionU = Vector3.back;
			DrawFace (centerOfBlock, directionR, directionU,pBlockType, UVBases [5]);
		}


		// To create a double face
		if (pBlockType.isTransparent()  && pBlockType.category==EBlockCategory.Normal) {

			// For transparent Normal blocks, each of these six quads lies backFaceOffset inside
			// one outer face, uses that face's UV but the winding of the opposite face, so the far
			// walls show through the block. These quads are added even when the outer face was
			// culled.
			directionR = Vector3.right;
			directionU = Vector3.up;
			DrawFace (centerOfBlock+  Vector3.back*backFaceOffset, directionR, directionU,pBlockType, UVBases [1]);

			directionR = Vector3.left;
			directionU = Vector3.up;
			DrawFace (centerOfBlock+  Vector3.back+ Vector3.forward*backFaceOffset+ Vector3.right, directionR, directionU,pBlockType, UVBases [0]);

			
			
			directionR = Vector3.back;
			directionU = Vector3.up;
			DrawFace (centerOfBlock + Vector3.right + Vector3.left*backFaceOffset, directionR, directionU,pBlockType, UVBases [3]);
			
			
			directionR = Vector3.forward;
			directionU = Vector3.up;
			DrawFace (centerOfBlock  + Vector3.back+ Vector3.right*backFaceOffset, directionR, directionU,pBlockType, UVBases [2]);
			

			directionR = Vector3.right;
			directionU = Vector3.forward;
			DrawFace (centerOfBlock + Vector3.back+  Vector3.up*backFaceOffset, directionR, directionU,pBlockType, UVBases [5]);
			
			
			directionR = Vector3.right;
			directionU = Vector3.back;
			DrawFace (centerOfBlock +  Vector3.up+ Vector3.down*backFaceOffset, directionR, directionU,pBlockType, UVBases [4]);


		}


		
	}
	
	/// <summary>
	/// Adds one quad with corners pStart, +pOffset1, +pOffset2 and +both. The offsets set both size
	/// and facing, and they need not be unit length, as the diagonal quads show.
	/// </summary>
	void DrawFace(Vector3 pStart, Vector3 pOffset1, Vector3 pOffset2, CBlockBase pBlockType, Vector2 pUVBase)
	{
		
		int vertCount = verts.Count;
	    int vertCountCollision= vertsToCollide.Count;

		

		
		// Indices are offset by the vertex count before this quad, for example with 8 vertices
		// already the triangles are 9,8,10 and 10,11,9.
		tris.Add (vertCount + 1);//triangle 1
		tris.Add (vertCount + 0);
		tris.Add (vertCount + 2);
		tris.Add (vertCount + 2);//triangle 2
		tris.Add (vertCount + 3);
		tris.Add (vertCount + 1);


		// Create a space to don't collide the grass type blocks
		if(!pBlockType.isPermeable()){
			// Permeable blocks get no collision triangles, so they leave no collider surface.
			trisToCollide.Add (vertCountCollision + 1);//triangle 1
			trisToCollide.Add (vertCountCollision + 0);
			trisToCollide.Add (vertCountCollision + 2);
			trisToCollide.Add (vertCountCollision + 2);//triangle 2
			trisToCollide.Add (vertCountCollision + 3);
			trisToCollide.Add (vertCountCollision + 1);

		}


		// UV corners follow the vertex order below: base, +x, +y, then both.
		uv.Add (pUVBase);
		uv.Add (new Vector2(pUVBase.x + txturePartSize, pUVBase.y));
		uv.Add (new Vector2(pUVBase.x, pUVBase.y + txturePartSize));
		uv.Add (new Vector2(pUVBase.x + txturePartSize, pUVBase.y + txturePartSize));
		
		
		verts.Add (pStart);
		verts.Add (pStart + pOffset1);
		verts.Add (pStart + pOffset2);
		verts.Add (pStart + pOffset1 + pOffset2);

		vertsToCollide.Add (pStart);
		vertsToCollide.Add (pStart + pOffset1);
		vertsToCollide.Add (pStart + pOffset2);
		vertsToCollide.Add (pStart + pOffset1 + pOffset2);
	}

	/// <summary>
	/// Cells outside this chunk count as transparent, so faces on chunk borders are always drawn.
	/// </summary>
	bool IsTransparent(int pX, int pY, int pZ) {

		if(AreCordinatesOutOfChunk (pX, pY, pZ)) return true;

		byte blockID=chunkMap[pX, pY, pZ];
		return gm.blockManager.GetBlockType (blockID).isTransparent();
	}
	


	/// <summary>
	/// Takes world coordinates and converts them to local ones. A position outside this chunk, or
	/// one already holding pBlockType, changes nothing.
	/// </summary>
	public void SetBlock(int pX, int pY, int pZ, byte pBlockType) {
		
		pX -= Mathf.RoundToInt(transform.position.x);
		pY -= Mathf.RoundToInt(transform.position.y);
		pZ -= Mathf.RoundToInt(transform.position.z);

		if(AreCordinatesOutOfChunk (pX, pY, pZ)) return;

		if (chunkMap [pX, pY, pZ] != pBlockType) {

			chunkMap [pX, pY, pZ] = pBlockType;
			
			// The world map is updated too, because IsSurfaceBlock in every chunk reads it.
			world.map [(int)transform.position.x + pX, (int)transform.position.y + pY, (int)transform.position.z + pZ] = pBlockType;

			Regenerate();
			
			//regenerate all the chunk if the block was deleted 
			if(pBlockType==0){
				
				
				
				// Removing a block on a border can expose faces in the neighbouring chunk, which
				// is rebuilt if it exists. For example, if width were 16 and this chunk sat at
				// x=32, clearing local x=0 regenerates the chunk at x=16.
				if(pX==0) {
					ChunkScript chunk= world.GetActualChunk (((int)transform.position.x-width), (int)transform.position.y, (int)transform.position.z);
					if(chunk!=null) chunk.Regenerate();
				}
				
				if(pY==0) {
					ChunkScript chunk= world.GetActualChunk (((int)transform.position.x), (int)transform.position.y-height, (int)transform.position.z);
					if(chunk!=null) chunk.Regenerate();
				}
				
				if(pZ==0) {
					ChunkScript chunk= world.GetActualChunk (((int)transform.position.x), (int)transform.position.y, (int)transform.position.z-depth);
					if(chunk!=null) chunk.Regenerate();
				}
				
				if(pX==width-1) {
					ChunkScript chunk= world.GetActualChunk (((int)transform.position.x+width), (int)transform.position.y, (int)transform.position.z);
					if(chunk!=null) chunk.Regenerate();
				}
				
				if(pY==height-1) {
					ChunkScript chunk= world.GetActualChunk (((int)transform.position.x), (int)transform.position.y+height, (int)transform.position.z);
					if(chunk!=null) chunk.Regenerate();
				}
				
				if(pZ==depth-1) {
					ChunkScript chunk= world.GetActualChunk (((int)transform.position.x), (int)transform.position.y, (int)transform.position.z+depth);
					if(chunk!=null) chunk.Regenerate();
				}
				
				
				
			}
				
		}
		
	}
	
	/// <summary>
	/// Takes local coordinates and returns 0, air, for any point outside the chunk.
	/// </summary>
	public virtual byte GetByte(int pX, int pY, int pZ) {

		if(AreCordinatesOutOfChunk (pX, pY, pZ)) return 0;

		
		return chunkMap [pX, pY, pZ];
		
	}
	
	bool AreCordinatesOutOfChunk(int pX, int pY, int pZ){

		if(pX<0 || pY<0 || pZ<0 || pX>=width || pY>=height || pZ>=depth)
			return true;

		return false;
	
	}
	
	/// <summary>
	/// Works in world coordinates on world.map, so it sees across chunk borders. A block counts
	/// only if at least one of its six neighbours is transparent.
	/// </summary>
	bool IsSurfaceBlock(int pX, int pY, int pZ){

		
		Vector3 coor=new Vector3 (transform.position.x + pX, transform.position.y + pY, transform.position.z + pZ);

		// Cells on the world's outer layer are never drawn. This also keeps the ±1 neighbour reads
		// inside world.map.
		if(coor.x<=0 ||  coor.y<=0 || coor.z<=0 || coor.x>= gm.worldWidth-1 || coor.y>=gm.worldHeight-1 || coor.z>= gm.worldDepth-1)
		     return false;




		if (gm.blockManager.GetBlockType(gm.world.map[(int)coor.x-1, (int)coor.y, (int)coor.z]).isTransparent() || 
		    gm.blockManager.GetBlockType(gm.world.map[(int)coor.x+1, (int)coor.y, (int)coor.z]).isTransparent() ||
		    gm.blockManager.GetBlockType(gm.world.map[(int)coor.x, (int)coor.y-1, (int)coor.z]).isTransparent() ||
		    gm.blockManager.GetBlockType(gm.world.map[(int)coor.x, (int)coor.y+1, (int)coor.z]).isTransparent() ||
		    gm.blockManager.GetBlockType(gm.world.map[(int)coor.x, (int)coor.y, (int)coor.z-1]).isTransparent() ||
		    gm.blockManager.GetBlockType(gm.world.map[(int)coor.x, (int)coor.y, (int)coor.z+1]).isTransparent()) return true;
		else
			return false;
		
		 
	}

}

}
