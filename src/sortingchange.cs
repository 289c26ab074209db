/*
 * Moves this object's renderer onto the frontBG sorting layer once at Start; that layer must exist
 * in the project.
 */
using UnityEngine;

public class sortingchange : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    Renderer renderer = this.GetComponent<Renderer> ();
     renderer.sortingLayerName = "frontBG";
        
    }

   
}
