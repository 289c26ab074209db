/*
 * Drives the dresser scene: it asks the player's dresser object to initialize, loads the Gacha
 * scene on demand, and each frame chooses between the OK and NG buttons from the five slot flags
 * held by change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DresserController : MonoBehaviour
{
    public GameObject playerdresser;
    public change change;

    public GameObject ok_btn;
    public GameObject ng_btn;

    void Start()
    {
        playerdresser.SendMessage("initialization");
    }

    public void Gacha_btn()
    {
        SceneManager.LoadScene("Gacha");
    }

    void Update()
    {
        // OK shows only when all five flags are set; any single unset flag shows NG instead.
        if(change.head_flag && change.body_flag && change.arm_flag && change.leg_flag && change.weapon_flag)
        {
            ok_btn.SetActive(true);
            ng_btn.SetActive(false);
        }else{
            ok_btn.SetActive(false);
            ng_btn.SetActive(true);
        }
    }
}
