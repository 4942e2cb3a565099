// A plain stand-in for the Airpush ad SDK plugin (AirScript), not the SDK: no ads are fetched or
// shown. It keeps the settings it is given and logs one line for each ad that is asked for.
using UnityEngine;

public static class AirScript
{
	public static string[] settings;

	public static void setConfig (params string[] config)
	{
		settings = config;
	}

	public static void startAirSmartWallAd ()
	{
		Debug.Log ("AirScript: smart wall ad requested for app " + settings [0]);
	}

	public static void showCachedAirSmartWallAd ()
	{
		Debug.Log ("AirScript: cached smart wall ad shown for app " + settings [0]);
	}

	public static void startAirBanner360Ad ()
	{
		Debug.Log ("AirScript: banner 360 ad requested for app " + settings [0]);
	}
}
