// Stand-in for the Prime31 Amazon in-app purchase plug-in, the store behind which Versus stays.
// It always answers unpaid. Only a test's own call to PurchaseAnswered(true) may make it pay.
using UnityEngine;

namespace Prime31
{
	public class IAPEventListner : MonoBehaviour
	{
		public static IAPEventListner Instance;

		void Awake ()
		{
			Instance = this;
		}

		public void InitAmazonIAP ()
		{
			Debug.Log ("Amazon IAP initialized.");
		}

		public void MakeIAPPurchase ()
		{
			Debug.Log ("Asking the store for the Versus modes.");
			PurchaseAnswered (false);
		}

		// The store's answer: paid unlocks Versus as the game does it
		public void PurchaseAnswered (bool paid)
		{
			if (!paid) {
				Debug.Log ("Purchase not completed: Versus stays locked.");
				return;
			}
			Game.Instance.SetAndSaveVersusMultiplayer ();
			if (UI.Instance.Screens.SingleCoOpOrVersus.gameObject.activeSelf) {
				SingleCoOpOrVersus.Instance.OnEnable ();
			}
		}
	}
}
