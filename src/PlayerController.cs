/*
 * Tracks whether the player is alive and able to act, and drives the player's Animator. Attacks
 * pick one of three triggers at random, the first trigger contact kills the player, and
 * GameController reads IsDead every frame to end the run.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Collider2D collider2d;

    private Animator animator;


    private bool isDead;
    private bool isStop;

    public GameObject playersprite;

    public bool IsDead()
    {
        return isDead;
    }

    /// <summary>
    /// The Animator and collider come from playersprite, not from this object, so playersprite must
    /// be assigned before Awake runs.
    /// </summary>
    private void Awake()
    {
        animator = playersprite.GetComponent<Animator>();
        collider2d = playersprite.GetComponent<Collider2D>();

    }
    public Collider2D GetCollider2D()
    {

        return collider2d;

    }
    public Animator GetAnimator()
    {

        return animator;
        
    }

    
    public void PlayerAttack()
    {

        if (isDead)
        {
            return;

        }
        if (isStop)
        {

            return;

        }
        // Random.Range with int arguments excludes the upper bound, so attacknum is 0, 1 or 2 with
        // equal chance.
        int attacknum = Random.Range(0, 3);

        if (attacknum == 0)
        {

            GetAnimator().SetTrigger("attack1");

        }
        else if (attacknum == 1)
        {

            GetAnimator().SetTrigger("attack2");

        }
        else if (attacknum == 2)
        {

            GetAnimator().SetTrigger("attack3");

        }

    }

    /// <summary>
    /// Any trigger contact kills the player; later contacts are ignored because isDead is never
    /// cleared here.
    /// </summary>
    void OnTriggerEnter2D(Collider2D c)
    {

        if (isDead)
        {

            return;

        }
        Camera.main.SendMessage("Clash");
        GetAnimator().SetTrigger("dead");

        isDead = true;

    }

     void RedirectedOnTriggerEnter(Collider2D c)
    {
        animator.SetBool("miss",false);

        Camera.main.SendMessage("Clash2");

    }

    public void SetSteerActive(bool active)
    {
        isStop = !active;
    }


    void AnimationEnd()
    {

        animator.SetBool("miss", true);

    }

    public void Startmotion()
    {
        GetAnimator().SetTrigger("start");
    }

    public void reload()
    {

        GetAnimator().SetTrigger("reload");
    }
}
