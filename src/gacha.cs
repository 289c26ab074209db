/*
 * Handles the gacha scene. backbutton returns to the dresser scene, and playgacha draws a random
 * item index and marks it owned in FlagManager's shared flags, logging whether the item was new.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class gacha : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void backbutton()
    {
        SceneManager.LoadScene("dresser");
    }

    public void playgacha()
    {
        // Integer Random.Range excludes 10, so item_no is 0 to 9; drawing an item already owned
        // leaves its flag set and only logs the result.
        int item_no = UnityEngine.Random.Range(0, 10);
        if (FlagManager.Instance.flags[item_no] == true)
        {
            Debug.Log(item_no + "番目のアイテムはGET済み");
        }
        else
        {
            FlagManager.Instance.flags[item_no] = true;
            Debug.Log(item_no + "番目のアイテムGET!");
        }
    }
}
