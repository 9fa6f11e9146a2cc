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
/// Moves its CharacterController each physics step: inputMoveDirection at 6 units a second, and
/// down at up to 10. inputJump on the ground sends it up at 6, and gravity (18) brings it back.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;
	float verticalSpeed = -10;

	void FixedUpdate()
	{
		CharacterController controller = GetComponent<CharacterController>();
		if (inputJump && controller.isGrounded)
			verticalSpeed = 6;
		verticalSpeed = Math.Max(verticalSpeed - 18 * Time.deltaTime, -10);
		controller.Move((inputMoveDirection * 6 + Vector3.up * verticalSpeed) * Time.deltaTime);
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
