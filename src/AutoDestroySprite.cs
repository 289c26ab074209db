/*
 * When the sprite animation ends, asks the GameController to run SplatterMode through SendMessage,
 * then hides this object.
 */
using UnityEngine;

public class AutoDestroySprite : MonoBehaviour
{
	public GameController gamecontroller;

    // スプライトアニメーション終了をAnimationEventで判断し、この関数を呼ぶ
    void OnAnimationFinish()
    {
        gamecontroller.SendMessage("SplatterMode");

		//オブジェクトを非表示にする。
		gameObject.SetActive(false);
    }
}
