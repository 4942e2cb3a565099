/*
 * Configures the ad SDK through AirScript when the component starts, then requests a smart-wall
 * ad, shows the cached one and starts a banner ad. SmartWall repeats the wall request and display,
 * and because it is static it can be called without an instance. The remaining string-taking
 * methods each only write their argument to the Unity log, and nothing in this class calls them.
 */
using System;
using UnityEngine;

public class CallAirpush : MonoBehaviour
{
	private IntPtr JavaClass;
	private int BtnMyAppWall;
	private int BtnMyIcon;
	private int BtnBannerAd;
	private int BtnBanner360;
	private IntPtr obj_Activity;
	
	void Start ()
	{	
		// Configuration is set before any ad call in this method.
		AirScript.setConfig ("APP_ID_PLACEHOLDER", "API_KEY_PLACEHOLDER", "0", "EnableSDK", "Yes");
		
		AirScript.startAirSmartWallAd ();
		AirScript.showCachedAirSmartWallAd();
		AirScript.startAirBanner360Ad ();
	}
	public static void SmartWall(){
		
		AirScript.startAirSmartWallAd ();
		AirScript.showCachedAirSmartWallAd();
	}
	// Update is called once per frame
	void Update ()
	{
	}

	void noAdAvailableListener (string arg)
	{
		// Every handler below logs this same prefix, so only the argument tells their log lines
		// apart.
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onAdCached (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onAdError (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onSDKIntegrationError (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onSmartWallAdClosed (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onSmartWallAdShowing (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onAdClickListener (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onAdExpandedListner (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onAdLoadedListener (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onAdLoadingListener (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onCloseListener (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}

	void onErrorListener (string arg)
	{
		Debug.Log ("Publisher Call back called:" + arg);
	}
		
}
