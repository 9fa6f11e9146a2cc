/*
 * Checks generation, chunk lookup, saving, block edits and chunk unloading through WorldScript,
 * ChunkScript and SaveManager. Chunks are 16 cells on a side and named by chunk index, so the 48
 * by 32 by 48 world holds 3 by 2 by 3 of them; Generate's argument is the plant probability, where
 * 1 covers every top cell with grass or flowers and 0 leaves no block above type 2.
 */
using CraftGame;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The world, its chunks and its saves.
/// </summary>
public class WorldTests : GameTest
{
	[Fact]
	public void GeneratedWorldHasGroundLayersAndPlantsAsTheProbabilitySays()
	{
		Generate(1);
		CBlockManager blocks = MonoSingleton<CBlockManager>.GetInstance();
		for (int x = 0; x < 48; x++)
		{
			for (int z = 0; z < 48; z++)
			{
				Assert.Contains(blocks.GetBlockType(World.map[x, 10, z]).category, new[] { EBlockCategory.Grass, EBlockCategory.Flower });
				// Each column is air at 0, block 2 from 1 to 7, block 1 at 8 and 9, a plant at 10
				// and air at 11.
				Assert.Equal(new byte[] { 0, 2, 2, 2, 2, 2, 2, 2, 1, 1 }, new[] { World.map[x, 0, z], World.map[x, 1, z], World.map[x, 2, z], World.map[x, 3, z], World.map[x, 4, z], World.map[x, 5, z], World.map[x, 6, z], World.map[x, 7, z], World.map[x, 8, z], World.map[x, 9, z] });
				Assert.Equal(0, World.map[x, 11, z]);
			}
		}

		Generate(0);
		Assert.DoesNotContain(World.map.Cast<byte>(), block => block > 2);
		// The top and bottom layers of a chunk inside the world (air lies under y = 1): 256 faces
		// each, and 64 each on the chunk's sides.
		Assert.Equal(640 * 4, Vertices("Chunk 1,0,1"));
		// Two triangles per face make 1280 collider triangles for the 640 faces.
		Assert.Equal(640 * 2, Get<MeshCollider>("Chunk 1,0,1").sharedMesh.triangles.Length / 3);
		// Chunk 1,1,1 covers y 16 to 31, which is all air, so its mesh is empty.
		Assert.Equal(0, Vertices("Chunk 1,1,1"));
		Vector3 player = GameObject.Find("Player").transform.position;
		Assert.Equal(new Vector2(24, 24), new Vector2(player.x, player.z));
		Assert.InRange(player.y, 11.01f, 12);
	}

	[Fact]
	public void GetActualChunkGivesTheChunkOfACellAndNullPastTheWorld()
	{
		Generate(0);

		Assert.Same(Get<ChunkScript>("Chunk 1,0,2"), World.GetActualChunk(17, 15, 40));
		Assert.Same(Get<ChunkScript>("Chunk 2,1,0"), World.GetActualChunk(47, 16, 0));
		// Coordinates below 0, or at 48 in x or z, or at 32 in y fall outside the world.
		Assert.Null(World.GetActualChunk(-1, 5, 5));
		Assert.Null(World.GetActualChunk(48, 5, 5));
		Assert.Null(World.GetActualChunk(5, 32, 5));
		Assert.Null(World.GetActualChunk(5, 5, 48));
	}

	[Fact]
	public void SaveIsReadBackAndFailsWhereItCannotBeWritten()
	{
		// Uneven sizes show that the dimensions round-trip along with the contents.
		byte[,,] map = new byte[3, 2, 4];
		map[2, 1, 3] = 7;
		map[0, 1, 2] = 5;
		Assert.True(SaveManager.SaveWorld("a", map, new Vector3(1.5f, 2, -3)));
		Vector3 position;
		byte[,,] loaded = SaveManager.LoadWorld("a", out position);
		Assert.Equal(map, loaded);
		Assert.Equal(4, loaded.GetLength(2));
		Assert.Equal(new Vector3(1.5f, 2, -3), position);

		Generate(0);
		// A folder that does not exist makes the save fail, which logs SAVE FAIL and shows no save
		// info.
		Application.persistentDataPath = Path.Combine(Application.persistentDataPath, "missing");
		string log = Output(() => Run("click MenuManager ShowMenu saveMenu", "click MenuManager SaveWorld save1"));
		Assert.Contains("SAVE FAIL", log);
		Assert.Null(GameObject.Find("saveGameInfoTxt"));
	}

	[Fact]
	public void SetBlockChangesTheMapAndARemovalAtAChunkEdgeRegeneratesTheNeighbour()
	{
		Generate(0);
		ChunkScript chunk = World.GetActualChunk(20, 12, 20);
		int neighbour = Vertices("Chunk 0,0,1");

		chunk.SetBlock(20, 12, 20, 7);
		Assert.Equal(7, World.map[20, 12, 20]);
		// A lone block at 20,12,20 shows all 6 faces, adding 6 times 4 = 24 vertices.
		Assert.Equal(640 * 4 + 6 * 4, Vertices("Chunk 1,0,1"));

		chunk.SetBlock(16, 5, 20, 0);
		Assert.Equal(0, World.map[16, 5, 20]);
		// x 16 is the first column of Chunk 1, so removing it exposes one face of the x 15 cell in
		// Chunk 0,0,1, adding 4 vertices there.
		Assert.Equal(neighbour + 4, Vertices("Chunk 0,0,1"));

		chunk.SetBlock(15, 5, 20, 0);
		// Cell 15 belongs to Chunk 0,0,1, so SetBlock on this chunk leaves it as 2.
		Assert.Equal(2, World.map[15, 5, 20]);
	}

	[Fact]
	public void ChunksPastViewSizeAreRemovedAndMadeAgainAsThePlayerNears()
	{
		Generate(0);
		World.GetActualChunk(40, 9, 40).SetBlock(40, 9, 40, 0);
		int edited = Vertices("Chunk 2,0,2");

		Run("look 5 11 5 0 0");
		// From 5,11,5 the far chunks are removed and lookup in them gives null, while Chunk 1,1,1
		// remains.
		Assert.Null(GameObject.Find("Chunk 2,0,2"));
		Assert.Null(GameObject.Find("Chunk 1,1,2"));
		Assert.Null(World.GetActualChunk(40, 9, 40));
		Assert.NotNull(GameObject.Find("Chunk 1,1,1"));

		Run("look 40 11 40 0 0", "frames 1");
		// Coming back rebuilds Chunk 2,0,2 with the earlier edit, giving the same vertex count,
		// and the now-far Chunk 0,0,0 is removed.
		Assert.Equal(edited, Vertices("Chunk 2,0,2"));
		Assert.Null(GameObject.Find("Chunk 0,0,0"));
	}
}
