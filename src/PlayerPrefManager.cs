/*
 * Static wrappers around Unity's PlayerPrefs, and PlayerPrefsX for int arrays, plus the key names
 * the game saves under.
 */
using UnityEngine;

public class PlayerPrefManager : MonoBehaviour
{

    /// <summary>
    /// Values are looked up by these exact strings, so renaming a key leaves data saved under the
    /// old name unread.
    /// </summary>
    public static string  levelsUnlocked = "levelsUnlocked_BM",
                          bikesUnlocked = "bikesUnlocked_BM",
                          shirtsUnlocked = "shirtsUnlocked_BM",
                          pantsUnlocked = "pantsUnlocked_BM",
                          helmetsUnlocked = "helmetsUnlocked_BM",
                          totalPacksUnlocked = "totalPacksUnlocked_BM",
                          totalCoinsHave = "totalCoins_BM",
						   musicKEY="musicKey_BM",
						  soundsKey="soundsKey_BM", 
						  authenticationAsked="authenticationAsked",
						  rated="rated_BM",
	                     dailyCTime="dailyCTime_BM",
                         totalScore = "totalScore_BM";
    
    public static void setIntVal(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }
    /// <summary>
    /// Without an explicit default, a missing key reads as 1. That suits levelsUnlocked (level 1
    /// open), while flag checks such as rated pass 0.
    /// </summary>
    public static int getIntVal(string key, int defaultVal = 1)
    {
        return PlayerPrefs.GetInt(key, defaultVal);
    }

    public static bool hasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void setIntArrayVal(string key, int[] values)
    {
		PlayerPrefsX.SetIntArray(key,values);

    }
    public static int[] getIntArrayVal(string key, int defVal = 0, int defSize = 0)
    {
		return 	 PlayerPrefsX.GetIntArray(key, defVal , defSize);
    }

    public static void setStrVal(string key, string val)
    {
        PlayerPrefs.SetString(key, val);
    }
    public static string getStrVal(string key, string defaultVal = "")
    {
        return PlayerPrefs.GetString(key, defaultVal);
    }

}
