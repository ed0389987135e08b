/*
 * On scene start, enables or locks the level buttons of two level sets according to PlayerPrefs
 * flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public Button[] levels;
    public Button[] levels1;
    public Sprite lockimage;
    public Sprite lockimage1;



    // Use this for initialization
    void Start()
    {
        string key = "level";

        // Index 0 is skipped, so each set's first button is never changed; level i opens only when
        // "level"+i equals 1, otherwise it is disabled and given the lock sprite. The second set
        // uses keys such as "level13" for k = 3.
        for (int i = 1; i < levels.Length; i++)
        {
            if (PlayerPrefs.HasKey(key + i) && PlayerPrefs.GetInt(key + i) == 1)
            {
                levels[i].interactable = true;
            }
            else
            {
                levels[i].interactable = false;
                levels[i].image.sprite = lockimage;
            }
        }
        string key1 = "level1";

        for (int k = 1; k < levels1.Length; k++)
        {
            if (PlayerPrefs.HasKey(key1 + k) && PlayerPrefs.GetInt(key1 + k) == 1)
            {
                levels1[k].interactable = true;
            }
            else
            {
                levels1[k].interactable = false;
                levels1[k].image.sprite = lockimage1;
            }
        }
    }
}
