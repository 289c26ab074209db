/*
 * Clash starts a full-screen white flash and sets the shake trigger, while Clash2 only sets
 * shake2. FlashEffect.Play makes a new GameObject whose FlashEffect fills a 4x4 texture with white
 * and draws it over the whole screen with fading alpha. When the alpha reaches zero it destroys
 * itself and the texture.
 */
using UnityEngine;

public class ClashCamera : MonoBehaviour
{
    public void Clash()
    {
        FlashEffect.Play();
        GetComponent<Animator>().SetTrigger("shake");
    }

    public void Clash2()
    {
        GetComponent<Animator>().SetTrigger("shake2");
    }
}

internal class FlashEffect : MonoBehaviour
{
    public static void Play()
    {
        GameObject flash = new GameObject("Flash");
        flash.AddComponent<FlashEffect>();
    }

    Texture2D texture;
    float alpha;

    void Awake()
    {
        texture = new Texture2D(4, 4, TextureFormat.RGB24, false);
        for (int y = 0; y < texture.height; y++)
        {
            for (int x = 0; x < texture.width; x++)
            {
                texture.SetPixel(x, y, Color.white);
            }
        }
        texture.Apply();
        alpha = 1.0f;
    }

    void OnGUI()
    {
        // The alpha falls by twice the frame time on each OnGUI call and stops at zero, which ends
        // the flash.
        float flashSpeed = Mathf.Clamp01(Time.deltaTime * 2.0f);
        alpha = Mathf.Clamp01(alpha - flashSpeed);
        GUI.color = new Color(1, 1, 1, alpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
        if (alpha == 0.0f) { Destroy(gameObject); }
    }

    void OnDestroy()
    {
        // A texture made with new is not freed when its GameObject is destroyed, so it is
        // destroyed here.
        Destroy(texture);
    }
}
