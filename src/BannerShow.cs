/*
 * Shows the shared banner while this object is enabled and hides it while disabled.
 */
using UnityEngine;

public class BannerShow : MonoBehaviour {

	void OnEnable()
	{
		BannerAd.instance.Show();
	}
	
	public void OnDisable()
	{
		BannerAd.instance.Hide();
	}
}
