/*
 * Shows the combo rank effect. Each rank method fires its Animator trigger and sets the image to
 * the matching sprite, index 0 for D up to 4 for S. Score calls these by name every frame while
 * the combo stays in a tier, so the trigger is set again each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class rankeff : MonoBehaviour
{

    private Animator animator;

    public  Sprite[] effimage;
    public Image image;


     private void Awake()
    {

     animator  = GetComponent<Animator>();
 
    }
    public Animator GetAnimator()
    {

        return animator;
        
    }

     void Start()
    {
    }

    public void rank_d()
    {

        GetAnimator().SetTrigger("rank_d");
        image.sprite = effimage[0];
    }

      public void rank_c()
    {

        GetAnimator().SetTrigger("rank_c");
        image.sprite = effimage[1];
    }

     public void rank_b()
    {

        GetAnimator().SetTrigger("rank_b");
        image.sprite = effimage[2];
    }

     public void rank_a()
    {

        GetAnimator().SetTrigger("rank_a");
        image.sprite = effimage[3];
    }

     public void rank_s()
    {
        GetAnimator().SetTrigger("rank_s");
        image.sprite = effimage[4];
    }
}
