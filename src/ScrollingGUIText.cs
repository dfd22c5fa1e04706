/*
 * Scrolls the texts upward after a delay: displayTime counts down first, then scrollTime, and
 * after that every text moves each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollingGUIText : MonoBehaviour
{
    public Text[] textElements;
    public float displayTime = 5.0f;
    public float scrollTime = 5.0f;
    public float scrollSpeed = 0.2f;

    void Update()
    {
        displayTime -= Time.deltaTime;
        if (displayTime < 0)
            scrollTime -= Time.deltaTime;
        // With the defaults, scrolling starts after about ten seconds; the step is applied per
        // frame, so its speed follows the frame rate.
        if (scrollTime < 0)
             foreach (Text element in textElements)
                element.transform.Translate(Vector3.up*scrollSpeed);
    }

}
