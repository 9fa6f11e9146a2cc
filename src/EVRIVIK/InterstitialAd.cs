/*
 * Keeps one persistent instance that owns the interstitial ad providers and shows an ad only when
 * the ad controller allows it and a one-shot flag is set. Awake fills a dictionary with the AdMob
 * and Chartboost providers, initializes each one and makes AdMob current. Show clears the flag
 * after each ad, so one ad is shown each time something sets the flag again. OnDestroy tears down
 * every provider.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EVRIVIK
{
	public class InterstitialAd : MonoSingletonPersistent<InterstitialAd>
	{

		private Dictionary<Implementations, IInterstitialAd> impls;
		public Implementations selectedImplementation;

		/// <summary>
		/// This value is passed to the AdMob provider only when Initialize builds it. It must be
		/// set before Awake, for example in the inspector.
		/// </summary>
		public string  androidAdmobID = string.Empty;

	
		#region partial disabling
		/// <summary>
		/// This flag is set by PeriodicalInterstitial and cleared by Show after an ad is shown.
		/// </summary>
		public static bool iCanStartInterest = false;
		#endregion
		#region constructor stuff
		private IInterstitialAd _defaultImpl;
		/// <summary>
		/// Calls Initialize first, so the dictionary exists even if this is read before Awake.
		/// </summary>
		private IInterstitialAd defaultImpl
		{
			get
			{
				if(_defaultImpl == null)
				{
					Initialize();
					_defaultImpl = GetImplementation(Implementations.AdMob);
				}
				return _defaultImpl;
			}
		}
		private IInterstitialAd currImpl;
		
		private void Initialize()
		{
			// This guard means the dictionary is built only once, even though both Awake and
			// defaultImpl call Initialize.
			if(impls != null)
			{
				return;
			}
			
			impls = new Dictionary<Implementations, IInterstitialAd>();
			AddImplementation(Implementations.AdMob);
			AddImplementation(Implementations.Chartboost);
			
			// A null impl skips the guard in SetImplementation, so AdMob becomes current without
			// any check.
			SetImplementation(Implementations.AdMob, null);
			

		}
		protected override void Awake()
		{
			base.Awake();
			
			Initialize();
		}
		
		public void SetImplementation(Implementations implementationType, IInterstitialAd impl = null)
		{
			// When a provider is passed, the switch happens only if that provider is already
			// current. Otherwise the call does nothing.
			if(impl != null && impl != currImpl)
				return;
			
			currImpl = GetImplementation(implementationType);
		}
		
		public static void Show()
		{
			#region partial disabling

			if (false == AdController.adsEnabled)
					return;

			Debug.Log ("Pokus interstitial " +iCanStartInterest);
			// When ads are disabled the method returns before this point, so the flag stays set.
			if (iCanStartInterest) {

				InterstitialAd.Instance. _Show();
				iCanStartInterest = false;
			}
		
			#endregion
		
		}

		private void _Show()
		{
			Debug.Log ("GET_IMPL : " + selectedImplementation.ToString());
			Debug.Log ("_Show interstitial " + currImpl );
			if(currImpl != null)
				currImpl.Show();
		}

		
		private void AddImplementation(Implementations implementationType)
		{
			
			IInterstitialAd impl = null;
			
			// None has no case, so impl stays null and nothing is stored.
			switch(implementationType)
			{
			
			case Implementations.AdMob:
				impl = new AdmobInterstitialAd(androidAdmobID);
				break;
			case Implementations.Chartboost:
				impl = new ChartboostInterstitialAd();
				break;
			}
			
			if(impl != null)
			{
				impl.Initialize();
				// Dictionary.Add throws on a duplicate key. Initialize adds each type only once.
				impls.Add(implementationType, impl);
			}
		}
		
		private IInterstitialAd GetImplementation(Implementations implementationType)
		{
			IInterstitialAd impl = null;
			// A missing key leaves impl null, so None gives no provider and _Show skips it.
			impls.TryGetValue(implementationType, out impl);
			return impl;
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			// impls is null only if Initialize never ran.
			if(impls == null)
				return;
			
			foreach(KeyValuePair<Implementations, IInterstitialAd> kvp in impls)
			{
				IInterstitialAd ima = kvp.Value;
				if(ima != null)
					ima.Destroy();
			}
		}
		#endregion
	
		public enum Implementations
		{
			AdMob,
			Chartboost,
			None
			
		}
	}
}
