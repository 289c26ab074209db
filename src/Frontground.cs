/*
 * Scrolls this object's texture horizontally over time and, if the object has a MeshRenderer,
 * assigns it the configured sorting layer at start.
 */
using UnityEngine;

public class Frontground : MonoBehaviour
{
    public float speed = 0.1f;

    [SerializeField]
    private string _sortingLayerName = string.Empty;

    private void Start()
    {
        var mr = GetComponent<MeshRenderer>();
        if (mr != null)
        {
            // Only a MeshRenderer receives the sorting layer; with any other renderer the field is
            // ignored.
            mr.sortingLayerName = this._sortingLayerName;
        }
    }

    void Update()
    {
        // 時間によってX座標を動かす
        var x = Mathf.Repeat(Time.time * speed, 1);
        // スクロールさせる方向を決定
        var offset = new Vector2(x, 0);
        // 背景ゲームオブジェクトのマテリアルのオフセットを変更してスクロールさせる
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
    }
}
