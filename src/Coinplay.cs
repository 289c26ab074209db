/*
 * Caches the object's Animator in Awake and fires its Coinplay trigger when arrival is called,
 * which EnemyGenerator sends at start when arrivaltext is 1.
 */
using UnityEngine;

public class Coinplay : MonoBehaviour
{
    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public Animator GetAnimator()
    {
        return animator;
    }

    public void arrival()
    {
        GetAnimator().SetTrigger("Coinplay");
    }
}
