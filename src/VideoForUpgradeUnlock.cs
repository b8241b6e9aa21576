/*
 * Keeps in PlayerPrefs how many more rewarded videos are needed to unlock, sets the count to 5 on
 * first run and shows it on a button label. WatchVideoSuccess lowers and saves the count,
 * refreshes the label and returns the new count as a string.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoForUpgradeUnlock : MonoBehaviour
{
    public static VideoForUpgradeUnlock myScript;
	public Text Text_5Video;
    public static string videosKey = "videosWatched";
    void Awake()
    {
        myScript = this;
        if (!PlayerPrefs.HasKey(videosKey))
        {
            PlayerPrefs.SetInt(videosKey, 5);
        }
    }
    // Use this for initialization
    void Start()
    {
        Set5VideoBtnText();
    }

	void Set5VideoBtnText(){
        // The label is rewritten only while the count is above zero; at zero it keeps its last
        // text.
        if (PlayerPrefs.GetInt(videosKey) > 0)
        {
            Text_5Video.text = "Watch " + PlayerPrefs.GetInt(videosKey, 5) + " Videos to\nUnlock the Bow";
        }
	}

    public string WatchVideoSuccess()
    {
        Debug.Log("watchSuccess::");
        int videoCount = PlayerPrefs.GetInt(videosKey, 5);
        // The count has no lower limit, so a call at 0 stores -1.
        --videoCount;
        PlayerPrefs.SetInt(videosKey, videoCount);
        Set5VideoBtnText();
        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey, 5));
        return PlayerPrefs.GetInt(videosKey, 5) + "";
    }
}
