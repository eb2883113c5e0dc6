/// <summary>
/// The kinds of ad the game asks the ad SDK for.
/// </summary>
public enum AD_MODE { NATIVE, INTERSTITIAL }
