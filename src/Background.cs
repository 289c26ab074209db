/*
 * Scrolls the renderer's shared texture sideways, starting at slowspeed, with slow and normal
 * switching the rate.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    public float normalspeed;
    public float slowspeed;
    float speed;

    void Start()
    {
        speed = slowspeed;
    }

    public void slow()
    {
        speed = slowspeed;
    }

    public void normal()
    {
        speed = normalspeed;
    }

    // Update is called once per frame
    void Update()
    {
        // Repeat wraps the offset into [0, 1); for example, Time.time 7.5 at speed 0.2 gives 1.5,
        // which wraps to 0.5.
        float offset = Mathf.Repeat(Time.time * speed, 1);
        Vector2 offsetX = new Vector2(offset, 0);
        this.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offsetX);
    }
}
