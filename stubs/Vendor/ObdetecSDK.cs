// Stand-in for the ObdetecSDK GDPR/region plug-in: region from GAME_IN_EUROPE, personalised-ads consent kept in PlayerPrefs.
using System;
using UnityEngine;

public static class ObdetecSDK
{
    private const string PersonalizedAdKey = "Obdetec_PersonalizedAd";

    public static bool IsEurope()
    {
        return Environment.GetEnvironmentVariable("GAME_IN_EUROPE") == "1";
    }

    public static bool IsPersonalizedAdAgree()
    {
        return PlayerPrefs.GetInt(PersonalizedAdKey, 1) == 1;
    }

    public static void SetPersonalizedAdAgree(bool agree)
    {
        PlayerPrefs.SetInt(PersonalizedAdKey, agree ? 1 : 0);
    }
}
