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
        int si = UnityEngine.Random.Range(0, 10);
        if (FlagManager.Instance.flags[si] == true)
        {
            Debug.Log(si + "番目のアイテムはGET済み");
        }
        else
        {
            FlagManager.Instance.flags[si] = true;
            Debug.Log(si + "番目のアイテムGET!");
        }
    }
}
