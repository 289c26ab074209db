/*
 * Shrinks the child bargage bar as score.gage rises. A gage of 0 gives full width and a gage of
 * 100 gives zero width.
 */
using UnityEngine;

public class bar : MonoBehaviour
{

    RectTransform rt;
    float maxValue;

    // バーの値 0.0f - 1.0f
    float t;

    public Score score;

    void Awake()
    {
        rt = transform.Find("bargage").gameObject.GetComponent<RectTransform>();
        //初期値を取得（幅）
        maxValue = rt.sizeDelta.x;
        t = 0.0f;
    }

    void UpdateValue(float t)
    {
		float x = Mathf.Lerp(0.0f, maxValue, t);
		rt.sizeDelta = new Vector2(x, rt.sizeDelta.y);
    }

	void Update(){
		

        // For example, gage 25 gives t = 0.75, so the width becomes 75% of the width read in
        // Awake.
        t = 1f - (score.gage / 100f) ;
		
		UpdateValue(t);

		if(t <=0f){
			t = 1f;
		}
		
	}
}
