/*
 * Caches this object's Animator in Awake so arrival can fire its arrivalplay trigger; boss.Start
 * calls arrival through SendMessage.
 */
using UnityEngine;

public class Arrival : MonoBehaviour
{
    Animator animator;

    void Awake()
    {
        animator = this.GetComponent<Animator>();
    }

    public Animator GetAnimator()
    {
        return animator;
    }

    public void arrival()
    {
        GetAnimator().SetTrigger("arrivalplay");
    }
}
