using UnityEngine;
using UnityEngine.UI;

public class BarCtrl : MonoBehaviour
{
    Slider _Slider;
    public Score score;

    // スライダーの値 0.0f - 1.0f
    float _value;


    // Start is called before the first frame update
    void Start()
    {
        _Slider = GameObject.Find("Slider").GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        _value = score.gage / 100f;


        if(_value > 1)
        {
            _value = 0;
        }

        _Slider.value = _value;
    }
}
