using UnityEngine;

public class AutoSerializedAsset<T> : ScriptableObject where T : ScriptableObject
{
	protected static T _asset;
	public static T Asset
	{
		get
		{
			if (_asset == null) {
				// Loads the asset named after the type from Resources/GaldaLin; if it is missing
				// this returns null and retries on every read.
				_asset = (T)Resources.Load ("GaldaLin/" + typeof(T).Name, typeof(T));
			}
			return _asset;
		}
		
	}
	
	public static T GetInstance()
	{
		return Asset;
	}
	
	public static T Instance { get { return GetInstance (); } }
}
