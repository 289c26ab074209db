/*
 * Manages the enemy settings window. open_window reads per-enemy unlock states and saved on/off
 * choices from PlayerPrefs into five toggles and flags, the toggle callbacks copy each toggle into
 * its flag, and flag_ok writes the toggles back, saves, closes the window and reactivates the menu
 * objects. Keys ENEMYRELEASE1 to 5 decide whether each toggle can be used, and ENEMYFLAG1 to 5
 * hold the chosen value as 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class config : MonoBehaviour
{
    /// <summary>
    /// These mirror the five toggles; they are set from saved values on open and by the toggle
    /// callbacks, but flag_ok reads the toggles rather than these.
    /// </summary>
    public bool enemyflag_a;
    public bool enemyflag_b;
    public bool enemyflag_c;
    public bool enemyflag_d;
    public bool enemyflag_e;

    public GameObject config_window;

    public GameObject start_btn;
    public GameObject gacha_btn;
    public GameObject rank;
    public GameObject dress;
    public GameObject coin;

    public Toggle toggle1;
    public Toggle toggle2;
    public Toggle toggle3;
    public Toggle toggle4;
    public Toggle toggle5;

    /// <summary>
    /// The interactable property of each r toggle is turned off in open_window when its enemy is
    /// still locked.
    /// </summary>
    public Toggle toggle1r;
    public Toggle toggle2r;
    public Toggle toggle3r;
    public Toggle toggle4r;
    public Toggle toggle5r;

    /// <summary>
    /// For a locked enemy, its y object is hidden and its n object is shown in their place.
    /// </summary>
    public GameObject toggle1y;
    public GameObject toggle2y;
    public GameObject toggle3y;
    public GameObject toggle4y;
    public GameObject toggle5y;

    public GameObject toggle1n;
    public GameObject toggle2n;
    public GameObject toggle3n;
    public GameObject toggle4n;
    public GameObject toggle5n;


    // 設定画面を開く
    public void open_window()
    {
        // Missing keys read as 0, so with nothing saved yet every enemy counts as locked and every
        // stored choice as off.
        int state1 = PlayerPrefs.GetInt("ENEMYRELEASE1", 0);
        int state2 = PlayerPrefs.GetInt("ENEMYRELEASE2", 0);
        int state3 = PlayerPrefs.GetInt("ENEMYRELEASE3", 0);
        int state4 = PlayerPrefs.GetInt("ENEMYRELEASE4", 0);
        int state5 = PlayerPrefs.GetInt("ENEMYRELEASE5", 0);

        int restore1 = PlayerPrefs.GetInt("ENEMYFLAG1", 0);
        int restore2 = PlayerPrefs.GetInt("ENEMYFLAG2", 0);
        int restore3 = PlayerPrefs.GetInt("ENEMYFLAG3", 0);
        int restore4 = PlayerPrefs.GetInt("ENEMYFLAG4", 0);
        int restore5 = PlayerPrefs.GetInt("ENEMYFLAG5", 0);



        // A locked enemy swaps its y object for n and disables the r toggle; its flag and toggle
        // are left untouched rather than reset.
        if (state1 == 0)
        {
            toggle1y.SetActive(false);
            toggle1n.SetActive(true);
            toggle1r.interactable = false;
        }
        else if (restore1 == 1)
        {
            // Once unlocked, only a stored 1 turns the enemy on; any other value counts as off.
            enemyflag_a = true;
            toggle1.isOn = true;
        }
        else
        { 
            enemyflag_a = false;
            toggle1.isOn = false;
        }


        // The second to fifth enemies repeat the same three-way pattern with their own keys and
        // objects.
        if (state2 == 0)
        {
            toggle2y.SetActive(false);
            toggle2n.SetActive(true);
            toggle2r.interactable = false;
        }
        else if (restore2 == 1)
        {
            enemyflag_b = true;
            toggle2.isOn = true;
        }
        else
        {
            enemyflag_b = false;
            toggle2.isOn = false;
        }


        if (state3 == 0)
        {
            toggle3y.SetActive(false);
            toggle3n.SetActive(true);
            toggle3r.interactable = false;
        }
        else if (restore3 == 1)
        {
            enemyflag_c = true;
            toggle3.isOn = true;
        }
        else
        {
            enemyflag_c = false;
            toggle3.isOn = false;
        }


        if (state4 == 0)
        {
            toggle4y.SetActive(false);
            toggle4n.SetActive(true);
            toggle4r.interactable = false;
        }
        else if (restore4 == 1)
        {
            enemyflag_d = true;
            toggle4.isOn = true;
        }
        else
        {
            enemyflag_d = false;
            toggle4.isOn = false;
        }


        if (state5 == 0)
        {
            toggle5y.SetActive(false);
            toggle5n.SetActive(true);
            toggle5r.interactable = false;
        }
        else if (restore5 == 1)
        {
            enemyflag_e = true;
            toggle5.isOn = true;
        }
        else
        {
            enemyflag_e = false;
            toggle5.isOn = false;
        }
    }


    /// <summary>
    /// Each callback keeps its flag in step with its toggle while the window is open; nothing is
    /// saved until flag_ok runs.
    /// </summary>
    public void toggle_btn1()
    {
        enemyflag_a = toggle1.isOn;
    }

    public void toggle_btn2()
    {
        enemyflag_b = toggle2.isOn;
    }


    public void toggle_btn3()
    {
        enemyflag_c = toggle3.isOn;
    }


    public void toggle_btn4()
    {
        enemyflag_d = toggle4.isOn;
    }


    public void toggle_btn5()
    {
        enemyflag_e = toggle5.isOn;
    }



    // OKでシーンをリロードする(確認ボタンを押した時に)
    public void flag_ok()
    {
        // Stores each toggle's isOn value, not the enemyflag fields, so a locked toggle still
        // stores whatever isOn holds.
        if (toggle1.isOn)
        {
            PlayerPrefs.SetInt("ENEMYFLAG1", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ENEMYFLAG1", 0);

        }

        if (toggle2.isOn)
        {
            PlayerPrefs.SetInt("ENEMYFLAG2", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ENEMYFLAG2", 0);

        }

        if (toggle3.isOn)
        {
            PlayerPrefs.SetInt("ENEMYFLAG3", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ENEMYFLAG3", 0);

        }

        if (toggle4.isOn)
        {
            PlayerPrefs.SetInt("ENEMYFLAG4", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ENEMYFLAG4", 0);

        }

        if (toggle5.isOn)
        {
            PlayerPrefs.SetInt("ENEMYFLAG5", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ENEMYFLAG5", 0);

        }




        // Save writes the preferences to disk now instead of waiting for the application to quit
        // normally.
        PlayerPrefs.Save();



        // Closes the window, then reactivates the start, gacha, rank, dress and coin objects.
        config_window.SetActive(false);

        start_btn.SetActive(true);
        gacha_btn.SetActive(true);
        rank.SetActive(true);
        dress.SetActive(true);
        coin.SetActive(true);

    }

}
