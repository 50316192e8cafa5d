// Stand-in for the ad service's component: it logs each interstitial request and shows no ad.
using UnityEngine;

public class AdManager : MonoBehaviour {

	public void mostrar_interstitial () {
		Debug.Log("AdManager: interstitial requested");
	}
}
