using UnityEngine;

public class GameMusic : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Removes the menu music instance so menu and game music never play together.
        GameObject audioSingleton = GameObject.Find("MainMenuMusic(Clone)");
        if (audioSingleton)
            Destroy(audioSingleton);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
