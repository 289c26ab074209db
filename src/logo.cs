/*
 * Fires the logo's delete or start Animator trigger; the private methods are reached by
 * SendMessage, as GameController does with delete.
 */
using UnityEngine;

public class logo : MonoBehaviour
{

    private Animator animator;
    private void Awake()
    {
        animator = GetComponent<Animator>();  
    }
    public Animator GetAnimator()
    {

        return animator;
        
    }

    private void delete()
    {
        GetAnimator().SetTrigger("delete");
    }

     private void set()
    {
        GetAnimator().SetTrigger("start");

    }


}
