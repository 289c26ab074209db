using UnityEngine;
using UnityEngine.UI;

public class BarCtrl : MonoBehaviour
{
    Slider _Slider;
    public Score score;

    // 体力
    float _hp;


    // Start is called before the first frame update
    void Start()
    {
        _Slider = GameObject.Find("Slider").GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        _hp = score.gage / 100f;


        if(_hp > 1)
        {
            _hp = 0;
        }

        _Slider.value = _hp;
    }
}
