/*
 * Passes attack and death calls on to the boss object with SendMessage, with attack1 and attack2
 * swapped.
 */
using UnityEngine;

public class boss_set : MonoBehaviour
{
    public GameObject boss;

    void attack1()
    {
        boss.SendMessage("attack2");
    }

    void attack2()
    {
        boss.SendMessage("attack1");
    }

    void dead()
    {
        boss.SendMessage("dead");
    }
}
