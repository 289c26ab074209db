/*
 * Shows or hides its own game object through a public SetActive method; Start does nothing.
 */
using UnityEngine;

public class Rank : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    
}
