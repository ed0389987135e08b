/*
 * Shows a promotional banner. Start keeps a launch counter in "SelfAdNo" and, when it reaches a
 * multiple of 5, posts game and store details to a web endpoint. The JSON reply supplies a link, a
 * banner id and an image URL. The image is downloaded into a texture and shown on a panel, and
 * clicking it opens the link. Each step runs in a coroutine started by the step before it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using LitJson;
using LitJson.Extensions;

public class JsonParsing : MonoBehaviour
{
    [Tooltip("The Image of banner place.")]
    public Image im;
    [Tooltip("Banner ID for this game comes from Ralremex after send 0 as request.")]
    public int BannerID;
    [Tooltip("The Image Panel.")]
    public GameObject panel;
    [Tooltip("Screen orientation, 1 for Horizontal OR 2 for Verticle.")]
    public int screenOrientation = 1;
    [Tooltip("Store type, (android) OR (ios).")]
    public string AndroidORiOS = "android";
    [Tooltip("Game ID for this game, that's unique int value from Ralremex.")]
    public int GameID = 101;
    [Tooltip("Store ID for app store,(p) PlayStore OR (a) Amazon OR (s) Samsung.")]
    public string store = "a";

    string link;

    // Use this for initialization
    void Start()
    {
        // Example: a stored 4 becomes 5, 5 % 5 == 0 calls getData, and the counter goes back to 1,
        // so after the first launch a request goes out every fourth launch; a missing key is only
        // set to 1.
        if (PlayerPrefs.HasKey("SelfAdNo"))
        {
            PlayerPrefs.SetInt("SelfAdNo", PlayerPrefs.GetInt("SelfAdNo") + 1);
            if (PlayerPrefs.GetInt("SelfAdNo") % 5 == 0)
            {
                getData();
                PlayerPrefs.SetInt("SelfAdNo", 1);
            }
        }
        else
        {
            PlayerPrefs.SetInt("SelfAdNo", 1);
        }

    }

    public void getData()
    {
        //Json Web Adderess
        string myURL = "http://www.adportal.example/advertisement_portal/api/androidBanners";

        // Posts the inspector values; recent_banner carries the last received banner id, which
        // Processjson overwrites.
        WWWForm form = new WWWForm();

        form.AddField("key", AndroidORiOS);
        form.AddField("game_id", GameID);
        form.AddField("recent_banner", BannerID);
        form.AddField("imageType", screenOrientation);
        form.AddField("banner_type", store);
        WWW www = new WWW(myURL, form);

        StartCoroutine(WaitForRequest(www));
    }

    /// <summary>
    /// Only a reply without an error reaches Processjson; on failure the error is logged and no
    /// banner appears.
    /// </summary>
    IEnumerator WaitForRequest(WWW www)
    {
        //Wait for Request Response after sending data.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Processjson(www.text);
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
        }
    }

    /// <summary>
    /// Reads the "link", "banner_id" and "image" keys, and parses banner_id as an int.
    /// </summary>
    void Processjson(string jsonString)
    {
        //Get Data out of Json
        JsonData jsonvale = JsonMapper.ToObject(jsonString);
        link = jsonvale["link"].ToString();
        BannerID = int.Parse(jsonvale["banner_id"].ToString());
        Debug.Log("JSON Response: " + BannerID);
        //Start Download Images.
        StartCoroutine(loadimage(jsonvale["image"].ToString()));
    }

    
    IEnumerator loadimage(string url)
    {

        //Download Image Via WWW Method.
        Texture2D tex = new Texture2D(4, 4, TextureFormat.DXT1, false);
        // The panel is activated only after a successful download; LoadImageIntoTexture resizes
        // tex to the image, so rec covers the whole picture.
        using (WWW www = new WWW(url))
        {
            yield return www;
            if (www.error != null)
            {
                Debug.Log("WWW Error: " + www.error);
                yield break;
            }
            Debug.Log("loaded");
            //Active Image Panel 
            panel.SetActive(true);
            www.LoadImageIntoTexture(tex);
         
            Rect rec = new Rect(0, 0, tex.width, tex.height);
            //Set Downloaded Image to the Banner Place.
            im.sprite = Sprite.Create(tex, rec, new Vector2(0, 0), 0.01f);

        }


    }

    public void onCLick()
    {
        //Call when image is clicked.
        Application.OpenURL(link);
    }
}
