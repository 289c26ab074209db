/*
 * Shows the saved coin count with a G suffix on the gacha screen; it is read from PlayerPrefs at
 * Start and redrawn every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class gachaGUI : MonoBehaviour
{
    public Text cointext;

    int coin;

    string CoinKey = "coin";

    // Start is called before the first frame update

    void Start()
    {

        coin = PlayerPrefs.GetInt(CoinKey, 0);
        
    }

    // Update is called once per frame
    void Update()
    {
        
        cointext.text = coin.ToString() + "G";

    }

    void Coin_reload()
    {

        coin = PlayerPrefs.GetInt(CoinKey, 0);
        
    }
    



}
