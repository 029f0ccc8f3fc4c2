// Stand-in for the ad mediation service that the scripts call, which can't be had here: it shows no ad
// and never calls back; it keeps each request, so a run can show what was asked.
using System.Collections.Generic;

public enum AdMediationSystemEnum { AdMediationSystemEnumUnity }

public enum AdPlacement { AD_PLACEMENT_INTER_5TH_GRADE_STARTUP }

public class SDKManager
{
	static SDKManager instance;
	public readonly List<string> requests = new List<string>();

	public static SDKManager GetInstance() { return instance ??= new SDKManager(); }

	public void AdShowRequest_Unity(int adType, int buttonType, string data = "") { requests.Add(adType + "," + buttonType); }

	public void AdShowRequest_Unity(AdMediationSystemEnum system, AdPlacement placement, string data) { requests.Add(system + "," + placement); }
}
