// Stand-ins for the plug-ins that the scripts call: the Chartboost ad service (no ads to be had
// here), the MelleNex analytics service, and the engine's first-person controller assets.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Default
	}

	public enum CBImpressionError
	{
		NoAdFound
	}

	/// <summary>
	/// The service's object in the first level: it reports that it started.
	/// </summary>
	public class Chartboost : MonoBehaviour
	{
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action onChartboostInitialized;

		void Start()
		{
			if (onChartboostInitialized != null)
				onChartboostInitialized();
		}

		/// <summary>
		/// No ad is to be had here, so loading always fails.
		/// </summary>
		public static void cacheInterstitial(CBLocation pLocation)
		{
			if (didFailToLoadInterstitial != null)
				didFailToLoadInterstitial(pLocation, CBImpressionError.NoAdFound);
		}

		public static void showInterstitial(CBLocation pLocation)
		{
			Debug.Log("Chartboost showInterstitial " + pLocation);
		}
	}
}

namespace MelleNex
{
	public class GAI : MonoBehaviour
	{
		public void LogScreen(string pScreenName)
		{
			Debug.Log("GAI screen " + pScreenName);
		}
	}
}

/// <summary>
/// Moves its CharacterController each frame: inputMoveDirection at 6 units a second, and down at 10.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;

	void Update()
	{
		GetComponent<CharacterController>().Move((inputMoveDirection * 6 + Vector3.down * 10) * Time.deltaTime);
	}
}

/// <summary>
/// Keyboard movement on the desktop; only switched on and off here.
/// </summary>
public class FPSInputController : MonoBehaviour
{
}

/// <summary>
/// Mouse look on the desktop; only switched on and off here.
/// </summary>
public class MouseLook : MonoBehaviour
{
}
