/*
 * Exposes an AndroidPublicKey property whose getter returns null.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoHandler : MonoBehaviour
{ 
	public string AndroidPublicKey
    {
        get { return null; }
    }
}
