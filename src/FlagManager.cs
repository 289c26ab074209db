/*
 * Keeps one FlagManager holding 128 boolean flags. The Instance getter returns the cached object,
 * or finds one in the scene, or creates one. Awake keeps the first instance across scene loads and
 * destroys any later duplicate.
 */
using UnityEngine;

public class FlagManager : MonoBehaviour
{
    private static FlagManager instance = null;

    public static FlagManager Instance
    {
        get
        {
            if (instance == null)
            {
                // An existing instance in the scene is used before a new GameObject is created.
                instance = FindObjectOfType<FlagManager>();
                if (instance == null)
                    instance = new GameObject("FlagManager").AddComponent<FlagManager>();
            }

            return instance;
        }

    }

    void Awake()
    {
        if (Instance == this)
        {
            // Sceneが遷移してもオブジェクトを削除しないようにする
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // すでにインスタンスが生成されている場合は自身を消す
            Destroy(gameObject);
            return;
        }
    }

    // フラグの配列
    public bool[] flags = new bool[128];

    // フラグを初期化するメソッド
    [ContextMenu("ResetFlags")]
    public void ResetFlags()
    {
        // Sets every flag back to false; the ContextMenu attribute also lets this run from the
        // editor.
        System.Array.Clear(flags, 0, flags.Length);
    }

}
