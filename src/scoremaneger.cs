/*
 * Shows the coin balance every frame and reads or writes it under the PlayerPrefs key "coin",
 * which the garage also spends from.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoremaneger : MonoBehaviour
{
    public int initialscore;
    public Text check;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        check.text = getcoin() + string.Empty;
    }
    public void setcoin(int coinint)
    {
        PlayerPrefs.SetInt("coin", coinint);
    }
    /// <summary>
    /// The first read creates the key with initialscore, so the balance starts at that value.
    /// </summary>
    public int getcoin()
    {
        if (PlayerPrefs.HasKey("coin"))
        {
            return PlayerPrefs.GetInt("coin");
        }
        else
        {
            Debug.Log("fffffffffftime");
            PlayerPrefs.SetInt("coin", initialscore);
            return PlayerPrefs.GetInt("coin");
        }
    }
}
