/*
 * On click, shows the rate-us window when the saved currentLevel is 2, 5 or 10 and the IsUserRated
 * key is absent.
 */
namespace TalroDor.VSRATE
{
    using UnityEngine;

    public class ButtonShowRatingWindows : MonoBehaviour
    {
        public void OnClicked()
        {
            if(PlayerPrefs.GetInt("currentLevel") == 2 || PlayerPrefs.GetInt("currentLevel") == 5 || PlayerPrefs.GetInt("currentLevel") == 10){
                print("in here");
                if(PlayerPrefs.HasKey("IsUserRated")){
                    print("already rated");
                }else{
                    // Any stored value marks the user as rated, so later clicks on these levels
                    // print "already rated" and skip the window.
                    PlayerPrefs.SetInt("IsUserRated",1);
                    print("rating now here");
                    RateUsManager.ShowRateUs(!RateUsManager.RateUsIsVisible());
                }
            }
        }
    }
}
