using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;   
using System.Collections.Generic;

public class playMovie : MonoBehaviour {
    void Start()
    {
        // Keep the screen awake while the intro runs
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        StartCoroutine(PlayStreamingVideo());
    }

    IEnumerator PlayStreamingVideo()
    {
        // wait to simulate video run, could be long
        yield return new WaitForSeconds(3);

        // The target scene is stored before the load call, so it is already set when the Loading
        // scene starts.
        Loading.SceneName = "MainMenu";
        SceneManager.LoadScene("Loading");
        Debug.Log("Video playback completed.");
    }
}
