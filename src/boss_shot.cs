/*
 * Sends a boss shot left and downward and destroys it after lifeTime seconds. When it touches a
 * collider outside the ignored layers, it plays shot_dead and slows sideways.
 */
using UnityEngine;

public class boss_shot : MonoBehaviour
{
    Animator animator;
    public float speed = 20f;
    public float lifeTime = 4f;

    void Awake()
    {
        animator = this.GetComponent<Animator>();
    }

    public Animator GetAnimator()
    {
        return animator;
    }

    // Start is called before the first frame update
    void Start()
    {
        // With speed 20, the starting velocity is (-20, -5).
        GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, -5f);
        Destroy(gameObject, lifeTime);
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        string layerName = LayerMask.LayerToName(c.gameObject.layer);

        if (layerName == "player")
        {
            return;
        }
        else if (layerName == "attackline1")
        {
            return;
        }
        else if (layerName == "attackline2")
        {
            return;
        }

        GetAnimator().SetTrigger("shot_dead");

        // The velocity drops to (-7, -5), and the timed Destroy set in Start still removes the
        // shot.
        GetComponent<Rigidbody2D>().velocity = new Vector2(-7f, -5f);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
