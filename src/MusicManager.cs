/*
 * Keeps a single music object playing across scenes: on start it destroys any objects named
 * MainMenuMusic or GameMusic, then marks its own object persistent.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    void Start()
    {
        GameObject audioSingleton = GameObject.Find("MainMenuMusic");
        if (audioSingleton)
            Destroy(audioSingleton);
        GameObject audioSingleton2 = GameObject.Find("GameMusic");
        if (audioSingleton2)
            Destroy(audioSingleton2);

        DontDestroyOnLoad(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
