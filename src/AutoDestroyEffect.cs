using UnityEngine;

public class AutoDestroyEffect : MonoBehaviour
{
    private ParticleSystem particle;

    // Start is called before the first frame update
    void Start()
    {
        particle = GetComponent<ParticleSystem>();
    }
//アクティブがオンの時に停止したらアクティブを無効にする

// Update is called once per frame
    void Update()
    {
        if(!particle.isPlaying)
        {
            gameObject.SetActive(false);
        }
    }
}
