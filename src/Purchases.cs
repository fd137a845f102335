/*
 * Records an in-app purchase in PlayerPrefs under the lowercased identifier. It then clears the
 * shop flag and reloads the current scene, so screens pick up the change.
 */
using UnityEngine;
using General;

//satın alınan nesne kayıt ediliyor
internal class Purchases {

	public static void Register(string identifier) {
		Debug.Log("Registered IAP: " + identifier);
		PlayerPrefs.SetInt(identifier.ToLower(), 1);
		PlayerPrefs.Save();
		ShopController.isShopping = false;
		Application.LoadLevel(Application.loadedLevel);
	}

	public static bool IsPurchased(string identifier) {	
		return false;
	}

}
