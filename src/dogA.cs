/*
 * A dog enemy that moves left at a fixed velocity and destroys itself after lifeTime. Hits from
 * the player layer are ignored, and hits from the attackline2 layer play its attack animation
 * without defeating it. The first other hit awards points, gauge and combo to Score and plays a
 * cut animation while it slows to speedx.
 */
using UnityEngine;

public class dogA : MonoBehaviour
{
    private Animator animator;
    public GameObject enemysprite;
    public float speed = 300f;
    public float speedx = 7;
    public int point = 1;
    public int gagepoint = 1;
    public int combopoint = 1;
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
        GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);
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
        //penguinのcolliderに触れたとき
        if (hitLayerName == "attackline2")
        {
            // Checked before dead, so a defeated dog still fires its attack trigger if it touches
            // attackline2 again.
            GetAnimator().SetTrigger("dogA_attack");
            return;
        }
        //既に倒されていたら何もしない
        if (dead)
        {
            return;
        }
        // Marked dead before scoring, so later hits from other layers score nothing; unlike
        // EnemyA, no coins are awarded.
        dead = true;
        //それ以外は破壊する
        //加点
        FindObjectOfType<Score>().AddPoint(point);
        FindObjectOfType<Score>().AddGage(gagepoint);
        FindObjectOfType<Score>().AddCombo(combopoint);
        // deadnum is 0, 1 or 2, but every branch sets dead_cut1 and the same leftward speedx
        // velocity, so the roll does not change the outcome.
        int deadnum = Random.Range(0, 3);
        if (deadnum == 0)
        {
            GetAnimator().SetTrigger("dead_cut1");
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speedx, 0);
        }
        else if (deadnum == 1)
        {
            GetAnimator().SetTrigger("dead_cut1");
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speedx, 0);
        }
        else
        {
            GetAnimator().SetTrigger("dead_cut1");
            GetComponent<Rigidbody2D>().velocity = new Vector2(-speedx, 0);
        }
    }
}
