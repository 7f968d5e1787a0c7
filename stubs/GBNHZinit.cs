// Stand-in for the ads SDK, outside code: ad delays by ad name, filled by the start.
using System.Collections.Generic;

public static class GBNHZinit
{
    public static readonly Dictionary<string, float> delays = new();
    public static float GetDelayBetweenLastAd(string adName) => delays.GetValueOrDefault(adName);
}
