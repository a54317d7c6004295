// Stand-in for the AdMob plug-in's components (AdmobAssets.AdmobTapIS2B): no ad network is reached; each
// call the game makes writes a line to Engine's log.
using UnityEngine;

namespace AdmobAssets.AdmobTapIS2B {
	public class AdmobVNTIS : MonoBehaviour {
		public void hideBanner() { Engine.Log("AdmobVNTIS.hideBanner"); }
	}

	public class AdmobVNTIS_Interstitial : MonoBehaviour {
		public void showInterstitial() { Engine.Log("AdmobVNTIS_Interstitial.showInterstitial"); }
	}
}
