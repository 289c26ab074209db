/*
 * Pushes a simple enemy leftward when it spawns and destroys it after lifeTime seconds. On its
 * first trigger hit from anything outside the player layer, it adds points to Score and plays its
 * death animation.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private Animator animator;
    public GameObject enemysprite;
    public float speed = 300f;
    public int point = 1;
    public float lifeTime = 3.0f;
    private bool dead;
    void Awake()
    {
        animator = enemysprite.GetComponent<Animator>();
    }
    public Animator GetAnimator()
    {
        return animator;
    }

    void Start()
    {
        // A single leftward force is applied in Start and is not reapplied afterward.
        GetComponent<Rigidbody2D>().AddForce(new Vector2(-speed, 0));
        Destroy(gameObject, lifeTime);
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        string hitLayerName = LayerMask.LayerToName(c.gameObject.layer);
        //プレイヤー自身のcolliderに触れたときは何も起こらない
        if (hitLayerName == "player")
        {
            return;
        }
        //既に倒されていたら何もしない
        if (dead)
        {
            return;
        }
        // Set before scoring, so later trigger entries during the death animation return early and
        // the points are awarded only once.
        dead = true;
        //加点
        FindObjectOfType<Score>().AddPoint(point);
        GetAnimator().SetTrigger("enemydead");
        
    }
}
