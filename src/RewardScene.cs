/*
 * Waits five seconds after the scene starts, then points the Loading scene at MainMenu and loads
 * the Loading scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class rewardScene : MonoBehaviour
{
    public Text txtReward;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(PlayStreamingVideo());
    }
    IEnumerator PlayStreamingVideo()
    {
        yield return new WaitForSeconds(5);
        Loading.SceneName = "MainMenu";
        SceneManager.LoadScene("Loading");
        Debug.Log("Video playback completed.");
    }

}
