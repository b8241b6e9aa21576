/*
 * Shows the store's coin count in a Text, filling it on enable and on each coinsUpdatedEvent until
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsStatus : MonoBehaviour
{
	public Text txt;
	void OnEnable ()
	{
		StoreManager.coinsUpdatedEvent += updateCoins; 
		if (txt == null) {
			txt = GetComponent<Text> ();
		}
		txt.text = StoreManager.GetCoins ().ToString ();
	}

	void updateCoins ()
	{
		if (txt) {
			txt.text = StoreManager.GetCoins ().ToString ();
		}
	}

	void OnDisable ()
	{
		StoreManager.coinsUpdatedEvent -= updateCoins; 
	}

}
