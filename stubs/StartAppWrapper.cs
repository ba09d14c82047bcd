// Stand-in for the StartApp ad SDK's Unity wrapper: no network and no real ads. loadAd readies
// one ad; showAd prints that the ready ad is shown and counts it.
using UnityEngine;

public static class StartAppWrapper
{
	static bool ready;
	public static int shown;

	public static void loadAd() { ready = true; }

	public static void showAd()
	{
		if (!ready)
			return;
		ready = false;
		shown++;
		Engine.Print("StartApp: the ready ad is shown");
	}
}
