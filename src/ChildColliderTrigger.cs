/*
 * Relays this child object's trigger hits and animation events to its parent by message, and tells
 * the assigned Score object to end the combo on a missed animation.
 */
using UnityEngine;

public class ChildColliderTrigger : MonoBehaviour
{
    private GameObject parent;

    public GameObject Score;

    void Start()
    {
        parent = gameObject.transform.parent.gameObject;
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        // Passes this object's own collider, not the one that entered, so the parent learns which
        // child was hit.
        parent.SendMessage ("RedirectedOnTriggerEnter", GetComponent<Collider2D>());
    }

    void AnimationEnd()
    {
        parent.SendMessage ("AnimationEnd");
    }

    void MissAnimation()
    {
        Score.SendMessage ("EndCombo");
    }
}
