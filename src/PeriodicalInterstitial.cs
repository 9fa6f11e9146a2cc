/*
 * Adds up frame time, and every delay seconds sets the interstitial flag and restarts the count.
 */
using UnityEngine;

public class PeriodicalInterstitial : MonoBehaviour {

	[SerializeField] float  delay = 30f;
	private float  timer;
	
	// Update is called once per frame
	void Update () {
		
		if (timer < delay)
			timer += Time.deltaTime;

		if (timer >= delay) {
			EVRIVIK.InterstitialAd.iCanStartInterest = true;
			timer = 0f;
		}
	
	}
}
