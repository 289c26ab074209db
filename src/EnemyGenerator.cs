/*
 * Spawns one of three enemy prefabs at random, at x = 10 with a fixed height for each prefab,
 * after a random wait between min and max seconds. Update turns itself off and schedules
 * generator, and generator turns Update back on after it spawns, so spawns are chained one after
 * another. splattermode and normalmode change the wait range, and generatstop ends the chain.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    private bool stop;
    public int arrivaltext;
    public GameObject arrival;
    public float min = 0.1f;
    public float max = 5.0f;

    void Start()
    {
        // arrivaltext 1 sends arrival to the assigned object, such as Coinplay; 0 or any other
        // value sends nothing.
        if(arrivaltext == 0){return;}
        if(arrivaltext == 1){arrival.SendMessage("arrival");}
    }
    void Update()
    {
        // Turning off here keeps Update from scheduling another spawn until generator turns it
        // back on.
        enabled = false;
        var waitTime = Random.Range(min, max);
        Invoke("generator", waitTime);
    }

    void generator()
    {
        // Returning before enabled is set back to true leaves Update off, so no further spawns are
        // scheduled.
        if(stop){return;}
        var enemynum = Random.Range(0,3);
        if(enemynum == 0){Instantiate(enemy3, new Vector3(10f, -0.8f, 0f), Quaternion.identity);}
        if(enemynum == 1){Instantiate(enemy2, new Vector3(10f, -1.2f, 0f), Quaternion.identity);}
        if(enemynum == 2){Instantiate(enemy1, new Vector3(10f, -2f, 0f), Quaternion.identity);}

        enabled = true;
    }

    public void splattermode()
    {
        min = 0.05f;
        max = 0.1f;
        // Cancels the pending wait and spawns at once, so the faster 0.05 to 0.1 second range
        // takes effect immediately.
        CancelInvoke("generator");
        generator();
    }

    public void normalmode()
    {
        min = 0.1f;
        max = 3.0f;
    }

    public void generatstop()
    {
        stop = true;
    }
}
