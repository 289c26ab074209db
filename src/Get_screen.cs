/*
 * Shows the reward screen in steps: Get_btn2 shows the get button, and Get_btn shows the message
 * and the item name.
 */
using UnityEngine;

public class Get_screen : MonoBehaviour
{


    public GameObject get_btn;
    public GameObject get_text2;
    public GameObject item_name;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Get_btn(){
        
            get_text2.SetActive(true);
            item_name.SetActive(true);
    }

    public void Get_btn2(){

        get_btn.SetActive(true);

    }
}
