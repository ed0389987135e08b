/*
 * Keeps the rating window behind static calls: Awake stores the latest manager, and ShowRateUs and
 * RateUsIsVisible both read that instance, so Awake must have run first.
 */
namespace TalroDor.VSRATE
{
    using UnityEngine;

    public class RateUsManager : MonoBehaviour
    {
        public GameObject rateUsWindow;
        private static RateUsManager instance;

        void Awake()
        {
            instance = this;
        }

        public static void ShowRateUs(bool show)
        {
            instance.rateUsWindow.SetActive(show);
        }

        public static bool RateUsIsVisible()
        {
            return instance.rateUsWindow.activeSelf;
        }
    }
}
