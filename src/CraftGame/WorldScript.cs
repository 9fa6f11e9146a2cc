using UnityEngine;
using System.Collections.Generic;

namespace CraftGame
{
    /// <summary>
    /// Holds the world's map of block IDs, indexed [x, y, z], filled as SceneManager asks, and
    /// keeps the chunks within GameManager.viewSize chunks of the player's chunk.
    /// </summary>
    public class WorldScript : MonoSingleton<WorldScript>
    {
        // IDs in CBlockManager's catalogue
        const byte dirt = 1;
        const byte rock = 2;

        public byte[,,] map;

        GameManager gm;
        ChunkScript[,,] chunks;

        void Start()
        {
            gm = MonoSingleton<GameManager>.GetInstance();
            SceneManager sm = MonoSingletonPersistent<SceneManager>.GetInstance();

            if (sm.generateNewWorld)
            {
                Generate();
            }
            else
            {
                // A bundled map is read as a save, and both put the player back where it was saved.
                Vector3 playerPos;
                if (sm.loadResourcesWorld)
                    map = SaveManager.LoadWorld(((TextAsset)Resources.Load("CraftGame/Maps/" + sm.saveName, typeof(TextAsset))).bytes, out playerPos);
                else
                    map = SaveManager.LoadWorld(sm.saveName, out playerPos);
                gm.player.transform.position = playerPos;
            }

            chunks = new ChunkScript[(gm.worldWidth + gm.chunkWidth - 1) / gm.chunkWidth, (gm.worldHeight + gm.chunkHeight - 1) / gm.chunkHeight, (gm.worldDepth + gm.chunkDepth - 1) / gm.chunkDepth];
        }

        /// <summary>
        /// Ground layers, rock under two layers of dirt, from y = 1 to a third of the height; on top
        /// of it a grass or flower block on each cell with probability grassProbability.
        /// </summary>
        void Generate()
        {
            CBlockManager blockManager = MonoSingleton<CBlockManager>.GetInstance();
            List<byte> plants = blockManager.GetBlockTypeIDs(EBlockCategory.Grass);
            plants.AddRange(blockManager.GetBlockTypeIDs(EBlockCategory.Flower));
            int ground = gm.worldHeight / 3;

            map = new byte[gm.worldWidth, gm.worldHeight, gm.worldDepth];
            for (int x = 0; x < gm.worldWidth; x++)
            {
                for (int z = 0; z < gm.worldDepth; z++)
                {
                    for (int y = 1; y < ground; y++)
                        map[x, y, z] = y < ground - 2 ? rock : dirt;
                    if (Random.value < gm.grassProbability)
                        map[x, ground, z] = plants[Random.Range(0, plants.Count)];
                }
            }
            gm.player.transform.position = new Vector3(gm.worldWidth / 2, ground + 2, gm.worldDepth / 2);
        }

        /// <summary>
        /// Makes the chunks near the player and destroys those farther than viewSize chunks away
        /// along x or z.
        /// </summary>
        void Update()
        {
            int playerX = Mathf.FloorToInt(gm.player.transform.position.x / gm.chunkWidth);
            int playerZ = Mathf.FloorToInt(gm.player.transform.position.z / gm.chunkDepth);

            for (int x = 0; x < chunks.GetLength(0); x++)
            {
                for (int y = 0; y < chunks.GetLength(1); y++)
                {
                    for (int z = 0; z < chunks.GetLength(2); z++)
                    {
                        bool near = Mathf.Abs(x - playerX) <= gm.viewSize && Mathf.Abs(z - playerZ) <= gm.viewSize;
                        if (near && chunks[x, y, z] == null)
                        {
                            GameObject chunk = new GameObject("Chunk " + x + "," + y + "," + z);
                            chunk.transform.position = new Vector3(x * gm.chunkWidth, y * gm.chunkHeight, z * gm.chunkDepth);
                            chunks[x, y, z] = chunk.AddComponent<ChunkScript>();
                        }
                        else if (!near && chunks[x, y, z] != null)
                        {
                            Destroy(chunks[x, y, z].gameObject);
                            chunks[x, y, z] = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The live chunk that holds world cell (pX, pY, pZ); null past the world or where no chunk
        /// is kept.
        /// </summary>
        public ChunkScript GetActualChunk(int pX, int pY, int pZ)
        {
            if (pX < 0 || pY < 0 || pZ < 0 || pX >= gm.worldWidth || pY >= gm.worldHeight || pZ >= gm.worldDepth)
                return null;
            return chunks[pX / gm.chunkWidth, pY / gm.chunkHeight, pZ / gm.chunkDepth];
        }
    }
}
