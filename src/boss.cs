/*
 * Runs the boss. Hits from colliders outside the ignored layers cost one life, and the boss plays
 * a damage or death animation, with score rewards on death. Update turns itself off and schedules
 * generator and generator2 after random delays. Those set attack triggers, and boss_set sends the
 * attack calls back here. attack_shot re-enables the component so that the next pair of attacks is
 * scheduled. stop blocks new triggers after death or generatstop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class boss : MonoBehaviour
{
    Animator animator;
    public GameObject bosssprite;
    public GameObject coin_eff;
    public int life = 30;

    public GameObject shot;
    public GameObject lance;
    public int point = 1,coinpoint = 666;
    public int gagepoint = 1,combopoint = 1;


    private bool stop;
    public bool FlagSS;

    public GameObject arrival;

    void Awake()
    {
        animator = bosssprite.GetComponent<Animator>();
    }

    public Animator GetAnimator()
    {
        return animator;
    }

    void Start()
    {
        arrival.SendMessage("arrival");
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        string layerName = LayerMask.LayerToName(c.gameObject.layer);

        // Hits from the player and the two attack lines are ignored.
        if (layerName == "player")
        {
            return;
        }
        else if (layerName == "attackline1")
        {
            return;
        }
        else if (layerName == "attackline2")
        {
            return;
        }

        life = life - 1;

        if (life >= 1)
        {
            GetAnimator().SetTrigger("boss_damage");
        }
        else if (life == 0)
        {
            stop = true;
            // FlagSS is public and marks that the boss has been beaten.
            FlagSS = true;
            GetAnimator().SetTrigger("boss_dead");

            int random = Random.Range(0, 1);

            if (random == 0)
            {
                coin_eff.SetActive(true);
                FindObjectOfType<Score>().AddCoin(coinpoint);
            }
            FindObjectOfType<Score>().AddPoint(point);
            FindObjectOfType<Score>().AddGage(gagepoint);
            FindObjectOfType<Score>().AddCombo(combopoint);
        }
    }

    public float min = 2f;
    public float max = 12f;

    public float lmin = 10f;
    public float lmax = 24f;

    void Update()
    {
        // Turning the component off stops Update from scheduling more Invokes until attack_shot
        // sets enabled back to true.
        this.enabled = false;

        // With the defaults, generator sets attack2 after 2 to 12 seconds and generator2 sets
        // attack1 after 10 to 24 seconds.
        float time = Random.Range(min, max);
        Invoke("generator", time);

        float ltime = Random.Range(lmin, lmax);
        Invoke("generator2", ltime);
    }


    IEnumerator attack_shot()
    {
        // Fires two shots 0.1 seconds apart from the fixed point (8, 3).
        for (int i = 0; i < 2; i++)
        {
            Instantiate(shot, new Vector3(8f, 3f, 0f), Quaternion.identity);
            yield return new WaitForSeconds(0.1f);
        }
        this.enabled = true;

    }

    void generator()
    {
        // Once stop is set, any Invoke still waiting returns without setting a trigger.
        if (stop == true)
        {
            return;
        }
        GetAnimator().SetTrigger("attack2");
    }

    public void attack1()
    {
        StartCoroutine(attack_shot());
    }

    public void attack2()
    {
        Instantiate(lance, new Vector3(12f, 0f, 0f), Quaternion.identity);
    }

    public void dead()
    {
        this.gameObject.SetActive(false);
    }

    void generator2()
    {
        if (stop == true)
        {
            return;
        }
        GetAnimator().SetTrigger("attack1");
    }

    public void generatstop()
    {
        stop = true;
    }

}
