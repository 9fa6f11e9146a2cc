using UnityEngine;

namespace CraftGame{
	/// <summary>
	/// Loaded from Resources/GaldaLin/CConfigDebug through the shared asset helper.
	/// </summary>
	public class CConfigDebug : AutoSerializedAsset<CConfigDebug>
	{
		public bool debug;
	}
}
