/*
 * Letterboxes the camera to a fixed 1136:640 view. On Awake it compares the screen's aspect ratio
 * with the target and sets the camera's normalized viewport rect, keeping a reduced height or
 * width centered. The same GameObject must carry a Camera.
 */
using UnityEngine;

//画面のアスペクト比を固定するスクリプト
public class StableAspect : MonoBehaviour
{
    // 固定したいゲーム画面の解像度
    public float x_aspect = 1136f;
    public float y_aspect = 640f;

    /// <summary>
    /// Start()の前にコール.シーンをアクティベートした後にコールされます.
    /// カメラを設定する
    /// </summary>
    private void Awake()
    {
        // カメラを取得
        Camera mainCamera = this.GetComponent<Camera>();
        // 計算結果を受け取る Rect
        Rect rect = this.calcAspect(this.x_aspect, this.y_aspect);
        // カメラに値を設定
        mainCamera.rect = rect;
    }

    //アスペクト比を計算する
    private Rect calcAspect(float width, float height)
    {
        float targetAspect = width / height;
        float windowAspect = (float)Screen.width / Screen.height;
        // This is the screen aspect divided by the target aspect, and a value below 1 means the
        // screen is relatively taller. For example, a 1024x768 screen gives 1.333 / 1.775 ≈ 0.751,
        // so the rect gets y ≈ 0.124 and height ≈ 0.751, with equal bars above and below.
        float scaleHeight = windowAspect / targetAspect;

        Rect rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        if (1.0f > scaleHeight)
        {
            // 決めたアスペクト比のほうが現在の画面のアスペクト比より大きい
            rect.x = 0;
            rect.y = (1.0f - scaleHeight) / 2.0f;
            rect.width = 1.0f;
            rect.height = scaleHeight;
        }
        else
        {
            // 決めたアスペクト比のほうが現在の画面のアスペクト比より小さい
            float scaleWidth = 1.0f / scaleHeight;

            rect.x = (1.0f - scaleWidth) / 2.0f;
            rect.y = 0;
            rect.width = scaleWidth;
            rect.height = 1.0f;
        }

        return rect;
    }
}
