using UnityEngine;
using UnityEngine.Advertisements;

public class ShowRewardedVideoScript : MonoBehaviour
{
    public static ShowRewardedVideoScript instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowRewardedVideo(string id)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
        {
            // A video watched to the end takes one from the videos that unlock this car.
            if (result == ShowResult.Finished)
            {
                PlayerPrefs.SetInt("vid" + id, PlayerPrefs.GetInt("vid" + id) - 1);
            }
        };
        Advertisement.Show("rewardedVideo", options);
    }
}
