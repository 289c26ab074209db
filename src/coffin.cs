using UnityEngine;

public class coffin : MonoBehaviour {

    public GameObject reload_btn;
    public GameObject gacha_btn;

	// Use this for initialization
	void Start () {
		
	}

    public void gachaEnd () {
        reload_btn.SetActive(true);
    }

    public void gacha_text () {
        gacha_btn.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
