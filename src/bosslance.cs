/*
 * Sends a lance straight left and destroys it after lifeTime seconds. When it touches anything
 * outside the player and the two enemy layers, it plays lance_dead.
 */
using UnityEngine;

public class bosslance : MonoBehaviour
{
    Animator animator;
    public float speed = 50f;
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

        GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0f);
        Destroy(gameObject, lifeTime);
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        string layerName = LayerMask.LayerToName(c.gameObject.layer);

        if (layerName == "player")
        {
            return;
        }
        else if (layerName == "enemy_dogA")
        {
            return;
        }
        else if (layerName == "enemy_zombiA")
        {
            return;
        }

        // The velocity is not changed here, so the lance keeps its speed until the timed Destroy
        // runs.
        GetAnimator().SetTrigger("lance_dead");

    }

}
