using UnityEngine;
using System.IO;

namespace CraftGame
{
    /// <summary>
    /// One file a save, NAME.bytes in Application.persistentDataPath: the map's three sizes, its
    /// blocks, then the player's position. A bundled map is such a save shipped as a resource.
    /// </summary>
    public static class SaveManager
    {
        static string GetPath(string pSaveName)
        {
            return Path.Combine(Application.persistentDataPath, pSaveName + ".bytes");
        }

        /// <summary>
        /// False when the file could not be written.
        /// </summary>
        public static bool SaveWorld(string pSaveName, byte[,,] pMap, Vector3 pPlayerPos)
        {
            byte[] blocks = new byte[pMap.Length];
            System.Buffer.BlockCopy(pMap, 0, blocks, 0, blocks.Length);
            try
            {
                using (BinaryWriter writer = new BinaryWriter(File.Create(GetPath(pSaveName))))
                {
                    writer.Write(pMap.GetLength(0));
                    writer.Write(pMap.GetLength(1));
                    writer.Write(pMap.GetLength(2));
                    writer.Write(blocks);
                    writer.Write(pPlayerPos.x);
                    writer.Write(pPlayerPos.y);
                    writer.Write(pPlayerPos.z);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static byte[,,] LoadWorld(string pSaveName, out Vector3 pPlayerPos)
        {
            return LoadWorld(File.ReadAllBytes(GetPath(pSaveName)), out pPlayerPos);
        }

        public static byte[,,] LoadWorld(byte[] pData, out Vector3 pPlayerPos)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(pData)))
            {
                byte[,,] map = new byte[reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()];
                System.Buffer.BlockCopy(reader.ReadBytes(map.Length), 0, map, 0, map.Length);
                pPlayerPos = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                return map;
            }
        }

        /// <summary>
        /// Each slot is the button of the save named after the slot's object: shown when that save
        /// exists, hidden when not.
        /// </summary>
        public static void SetAvaliableSaveSlots(GameObject[] pSaveSlots)
        {
            foreach (GameObject slot in pSaveSlots)
            {
                slot.SetActive(File.Exists(GetPath(slot.name)));
            }
        }
    }
}
