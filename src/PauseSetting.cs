/*
 * Runs the pause menu. Pause slows time, shows the pause canvas and, unless ads are unlocked,
 * shows ads. Resume undoes this, and the other handlers load scenes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using admob;
using StartApp;
using Heyzap;


public class PauseSetting : MonoBehaviour
{

	public Canvas pause;
	
	private void Start ()
	{
		// Time.timeScale survives scene loads, so a pause left at 0.01 by Restart would otherwise
		// carry into this scene.
		if(Time.timeScale != 1)
		{
			Time.timeScale = 1;
		}
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
	}
	
	private void Update ()
	{
		// This is checked every frame, so holding escape leaves for the start screen at normal
		// speed.
		if (Input.GetKey("escape"))
		{
			Time.timeScale = 1f;
			Application.LoadLevel("StartScreen");
		}
	}
	
	public void Restart()
	{
		// Time.timeScale is not reset here, unlike the other scene loads.
		Application.LoadLevel("Game");
	}
	public void MainMenuBtn()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("Loading");
	}
	
	public void Pause()
	{
		Time.timeScale = 0.01f;
		pause.enabled = true;
		// GetInt returns 0 for a missing key, so ads show until ADSUNLOCK is stored as nonzero.
		if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
		{
			print ("win Ad");
			//Check for ads to be shown and load the first priority one				
			if(Advertisement.IsReady())
				Advertisement.Show();
			else if(HZInterstitialAd.IsAvailable()==true)
			{
				HZInterstitialAd.fetch();
				HZInterstitialAd.show();
			}
			else if(Admob.Instance().isInterstitialReady()==true)
			{
				Admob.Instance().showInterstitial();
				Admob.Instance().loadInterstitial();
			}
			else
			{
				StartAppWrapper.loadAd();
				StartAppWrapper.showAd();
			}
			// This banner is requested in every branch above, whichever network handled the
			// interstitial.
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
		}
		
	}
	
	public void Resume()
	{
		Time.timeScale = 1f;
		pause.enabled = false;
		Admob.Instance().removeNativeBanner("Native1");
		// This uses the same banner name and top-right placement as Start.
		Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
	}
	
}
