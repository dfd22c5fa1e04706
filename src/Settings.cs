/*
 * Keeps the master volume in PlayerPrefs under "volume". Start loads it into the slider and the
 * AudioListener, storing 1 on first run. Each frame, Update writes the slider value back, applies
 * it and shows it as a rounded percentage.
 */
using UnityEngine;
using UnityEngine.UI;
public class Settings : MonoBehaviour
{
    public GameObject volumeSliderObj;
    public GameObject volumeText;

    // Use this for initialization
    void Start()
    {

        Debug.Log("TUK" + PlayerPrefs.HasKey("volume"));
        if (PlayerPrefs.HasKey("volume"))
        {
            volumeSliderObj.GetComponentInChildren<Slider>().value = PlayerPrefs.GetFloat("volume");
        }
        else
        {
            PlayerPrefs.SetFloat("volume", 1);
        }
        AudioListener.volume = PlayerPrefs.GetFloat("volume");
        volumeSliderObj.GetComponentInChildren<Slider>().value = PlayerPrefs.GetFloat("volume");
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetFloat("volume", volumeSliderObj.GetComponentInChildren<Slider>().value);
        AudioListener.volume = PlayerPrefs.GetFloat("volume");
        // For example, a slider value of 0.456 shows 46.
        volumeText.GetComponent<Text>().text = System.Math.Round(AudioListener.volume * 100).ToString();
    }
    public void applySettings()
    {

    }

    public void OnVolumeChanged(float p_soundValue)
    {
        Text txtChangedVolume =  volumeText.GetComponent<Text>();
        // This text is not rounded, so 0.456 shows 45.6 here, but Update also rewrites it each
        // frame with the rounded value.
        txtChangedVolume.text = (p_soundValue * 100).ToString();
     
    }

}
