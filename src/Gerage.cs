/*
 * Runs a vehicle garage menu: each frame Update reads the unlock flag and video count for the car
 * at carindextomove from PlayerPrefs, then sets the lock sprite, price text and video panel to
 * match. The left and right handlers set two flags, so Update slides the previous car back to its
 * cube while the new car slides to maincube over several frames. Buying spends the PlayerPrefs
 * "coin" balance. The level buttons store the chosen level and load a scene asynchronously with a
 * progress bar. The static RotatorScript.isrotating flag is raised during moves and loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class Gerage : MonoBehaviour
{
    public Text Price;
    public Text vidtext;
    public GameObject[] cars;
    public GameObject[] cubes;
    public GameObject maincube;
    public GameObject vidpanel;
    public GameObject mainpanel;
    public GameObject levelpanel;
    public GameObject loadingpanel;
    public GameObject scenemanegpanel;
    public GameObject levelpanel1;
    public GameObject[] truck;
    public Image lockimg;
    public Button btn1;
    public Button btn2;
    public Sprite locksp;
    public Sprite unlocksp;
    private int carindextomove;
    private bool istolerp;
    private int carindexforback;
    private bool istolerpback;
    private float currentLerpTime;
    private float perc;
    private float currentLerpTimeb;
    private float percb;
    /// <summary>
    /// Indexed by car index, like truckprices and numofvid, so all three arrays are read with the
    /// same index n; "Free" pairs with price 0.
    /// </summary>
    private string[] pricetexts = { "Free", "400", "800", "1000", "1500" };
    private int[] truckprices = { 0, 400, 800, 1000, 1500 };
    /// <summary>
    /// Rewarded videos a car needs; this count is written to "vid"+n the first time the car is
    /// shown, and a stored count of 0 unlocks the car.
    /// </summary>
    private int[] numofvid = { 0, 5, 5, 5, 5 };
    /// <summary>
    /// moveCar adds 1.3 times deltaTime each frame, so a forward move takes about 2 / 1.3 ≈ 1.54
    /// seconds.
    /// </summary>
    float lerpTime = 2f;
    public GameObject LoadingScene;
    public Slider LoadingBar;
    /// <summary>
    /// moveBack adds 1.6 times deltaTime, so the return move takes 2 / 1.6 = 1.25 seconds.
    /// </summary>
    float lerpTimeb = 2f;

    // Use this for initialization
    void Start()
    {
        // Clears the shared rotation flag and restores normal time scale when this scene starts.
        RotatorScript.isrotating = false;
        Time.timeScale = 1f;

        var n = carindextomove;
        PlayerPrefs.SetInt("car" + n, 1);
        if (PlayerPrefs.HasKey("car" + n))
        {
            lockimg.sprite = unlocksp;
            vidpanel.SetActive(false);
        }
        // A nextcheck of 1 opens the first level panel at once instead of the main panel; the flag
        // is reset so later visits show the main panel.
        if (Gameplay.nextcheck == 1)
        {
            mainpanel.SetActive(false);
            levelpanel.SetActive(true);
            Gameplay.nextcheck = 0;

        }
        if (Gameplay1.nextcheck1 == 1)
        {
            mainpanel.SetActive(false);
            levelpanel1.SetActive(true);
            Gameplay1.nextcheck1 = 0;

        }
        // Restores the saved selection and places that truck on maincube; with no saved key, car 0
        // is shown.
        if (PlayerPrefs.HasKey("selected"))
        {
            carindextomove = PlayerPrefs.GetInt("selected");
            truck[carindextomove].transform.position = maincube.transform.position;
        }
        else
        {
            carindextomove = 0;
            truck[0].transform.position = maincube.transform.position;
        }

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

        // Disables the left button at the first car and the right button at the last car.
        if (carindextomove == 0)
        {
            btn1.interactable = false;
        }
        else
        {
            btn1.interactable = true;
        }
        if (carindextomove == cars.Length - 1)
        {
            btn2.interactable = false;
        }
        else
        {
            btn2.interactable = true;
        }
        var n = carindextomove;
        // A "car"+n key with any value counts as unlocked, and just viewing an unlocked car makes
        // it the saved selection.
        if (PlayerPrefs.HasKey("car" + n))
        {
            lockimg.sprite = unlocksp;
            vidpanel.SetActive(false);
            PlayerPrefs.SetInt("selected", n);
            Price.text = string.Empty;
        }
        else
        {
            Price.text = pricetexts[n];
            lockimg.sprite = locksp;
            vidpanel.SetActive(true);
        }
        // Both animations can run in the same frame, each on its own timer, so one car arrives
        // while the previous one leaves.
        if (istolerp == true)
        {
            RotatorScript.isrotating = true;
            moveCar(carindextomove);
        }
        if (istolerpback == true)
        {
            moveBack(carindexforback);
        }
        string key = "vid";

        // On a car's first view its default video count is written, so later frames and showvid
        // read the stored value. Example: car 2 with no key shows 5 and stores vid2 = 5.
        if (PlayerPrefs.HasKey(key + n))
        {
            vidtext.text = PlayerPrefs.GetInt(key + n) + string.Empty;
        }

        else
        {
            vidtext.text = numofvid[n] + string.Empty;
            PlayerPrefs.SetInt("vid" + n, numofvid[n]);
        }


        // A stored count of 0 unlocks and selects the car and hides the video panel.
        if (PlayerPrefs.GetInt("vid" + n) == 0)
        {
            PlayerPrefs.SetInt("car" + n, 1);
            PlayerPrefs.SetInt("selected", n);
            vidpanel.SetActive(false);

        }
    }
    /// <summary>
    /// Ignored while a forward move is running, so a press cannot restart it. Example: from index 1
    /// this sets carindexforback = 1 and carindextomove = 2.
    /// </summary>
    public void onrightbuttonlistener()
    {
        if (!istolerp)
        {
            var n = carindextomove;
            if (n != truck.Length - 1)
            {

                istolerpback = true;
                carindexforback = n;
                istolerp = true;
                carindextomove = n + 1;
            }
            print(n);
        }

    }
    public void onleftbuttonlistener()
    {
        if (!istolerp)
        {
            var n = carindextomove;
            if (n != 0)
            {
                istolerpback = true;
                carindexforback = n;
                istolerp = true;
                carindextomove = n - 1;
            }
            print(n);

        }

    }
    /// <summary>
    /// The lock sprite picks the branch: locked tries a purchase, unlocked moves on to the scene
    /// panel. With 900 coins and price 800, the balance drops to 100 and the car unlocks; with 700
    /// coins nothing changes.
    /// </summary>
    public void buy()
    {
        if (lockimg.sprite == locksp)
        {
            var n = carindextomove;
            if (PlayerPrefs.GetInt("coin") >= truckprices[n])
            {
                PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - truckprices[n]);
                PlayerPrefs.SetInt("car" + n, 1);
                lockimg.sprite = unlocksp;
                PlayerPrefs.SetInt("selected", n);
            }

        }
        else
        {
            proceed();
        }
    }
    public void proceed()
    {
        mainpanel.SetActive(false);
        scenemanegpanel.SetActive(true);
    }
    /// <summary>
    /// Runs each frame while istolerp is set. currentLerpTime is clamped to lerpTime, so perc ends
    /// at exactly 1; that resets the timer, clears the flag and stops rotation.
    /// </summary>
    private void moveCar(int car)
    {
        currentLerpTime = currentLerpTime + Time.deltaTime * 1.3f;
        if (currentLerpTime >= lerpTime)
        {
            currentLerpTime = lerpTime;
        }
        perc = currentLerpTime / lerpTime;
        // Interpolates between the fixed cube and maincube positions, not the car's current
        // position, so the motion is linear in time.
        cars[car].transform.position = Vector3.Lerp(cubes[car].transform.position, maincube.transform.position, perc);
        if (perc == 1)
        {
            RotatorScript.isrotating = false;
            perc = 0f;
            currentLerpTime = 0;
            istolerp = false;

        }
    }
    /// <summary>
    /// Mirrors moveCar for the car being left: it moves from maincube back to its own cube and
    /// leaves the rotation flag alone.
    /// </summary>
    private void moveBack(int car)
    {
        currentLerpTimeb = currentLerpTimeb + Time.deltaTime * 1.6f;
        if (currentLerpTimeb >= lerpTimeb)
        {
            currentLerpTimeb = lerpTimeb;
        }
        percb = currentLerpTimeb / lerpTimeb;
        cars[car].transform.position = Vector3.Lerp(maincube.transform.position, cubes[car].transform.position, percb);
        if (percb == 1)
        {
            percb = 0f;
            currentLerpTimeb = 0;
            istolerpback = false;
        }
    }
    /// <summary>
    /// Loads build index 1 and saves the level number under both "levelselection" and
    /// "currentLevel"; levelbutton1 uses index 2 and separate keys.
    /// </summary>
    public void levelbutton(int levelnumber)
    {
        StartCoroutine(LoadAsynchronously(1));
        RotatorScript.isrotating = true;
        PlayerPrefs.SetInt("levelselection", levelnumber);
        PlayerPrefs.SetInt("currentLevel", levelnumber);
    }
    public void levelbutton1(int levelnumber1)
    {
        StartCoroutine(LoadAsynchronously(2));
        RotatorScript.isrotating = true;
        PlayerPrefs.SetInt("currentlevel1", levelnumber1);
        PlayerPrefs.SetInt("levelselection1", levelnumber1);
    }
    /// <summary>
    /// Acts only when a video count is stored. A nonzero count asks the rewarded video script to
    /// play, passing the car index as a string; zero unlocks the car directly.
    /// </summary>
    public void showvid()
    {
        if (PlayerPrefs.HasKey("vid" + carindextomove))
        {
            if (PlayerPrefs.GetInt("vid" + carindextomove) != 0)
            {
                ShowRewardedVideoScript.instance.ShowRewardedVideo(carindextomove + string.Empty);
            }
            else
            {
                PlayerPrefs.SetInt("car" + carindextomove, 1);
                PlayerPrefs.SetInt("selected", carindextomove);
                vidpanel.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Dispatches UI actions by their string name; a name that matches no case does nothing.
    /// </summary>
    public void btnargs(string btnname)
    {
        if (btnname == "levelseback")
        {
            levelpanel.SetActive(false);
            levelpanel1.SetActive(false);
            mainpanel.SetActive(true);
        }
        if (btnname == "sceneback")
        {
            scenemanegpanel.SetActive(false);
            mainpanel.SetActive(true);
        }
        if (btnname == "gameplay")
        {
            levelpanel.SetActive(true);
            scenemanegpanel.SetActive(false);
        }
        if (btnname == "gameplay1")
        {
            levelpanel1.SetActive(true);
            scenemanegpanel.SetActive(false);
        }
        if (btnname == "exit")
        {
            Application.Quit();
        }
        if (btnname == "noads")
        {

        }
    }

    /// <summary>
    /// LoadSceneAsync reports progress up to 0.9 while loading, so dividing by 0.9 and clamping
    /// fills the bar from 0 to 1; for example, 0.45 shows 0.5.
    /// </summary>
    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        LoadingScene.SetActive(true);
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            float progres = Mathf.Clamp01(operation.progress / .9f);
            LoadingBar.value = progres;
            yield return null;
        }
        LoadingScene.SetActive(false);
    }

    public void openurl(string url)
    {
        Application.OpenURL(url);
    }
}
