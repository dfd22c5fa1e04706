/*
 * Switches which of the listed cameras renders, based on key presses polled each frame. Each
 * handler first disables every camera in the list and then enables exactly one, so only one view
 * stays active. The C key steps through the list in order and wraps around, while keys 1 to 5 jump
 * directly to list positions 0 to 4.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraScript : MonoBehaviour {
    /// <summary>
    /// Index of the camera the next C press will enable; it starts at 0 and only the C handler
    /// changes it.
    /// </summary>
    int i;
    public List<GameObject> cameras = new List<GameObject>();
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.C))
        {
            foreach (GameObject cameraObject in cameras)
            {
                cameraObject.GetComponent<Camera>().enabled = false;
            }

            // Wraps the cycle: with 3 cameras, presses enable 0, 1, 2, and then i reaches 3,
            // resets to 0, and camera 0 is enabled again.
            if(i > cameras.Count - 1)
            {
                i = 0;
            }

            cameras[i].GetComponent<Camera>().enabled = true;
            ++i;
        }

        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            foreach (GameObject cameraObject in cameras)
            {
                cameraObject.GetComponent<Camera>().enabled = false;
            }

            // A direct selection leaves i unchanged, so the next C press resumes from its own
            // position in the cycle.
            cameras[0].GetComponent<Camera>().enabled = true;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            foreach (GameObject cameraObject in cameras)
            {
                cameraObject.GetComponent<Camera>().enabled = false;
            }

            cameras[1].GetComponent<Camera>().enabled = true;
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            foreach (GameObject cameraObject in cameras)
            {
                cameraObject.GetComponent<Camera>().enabled = false;
            }

            cameras[2].GetComponent<Camera>().enabled = true;
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            foreach (GameObject cameraObject in cameras)
            {
                cameraObject.GetComponent<Camera>().enabled = false;
            }

            cameras[3].GetComponent<Camera>().enabled = true;
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            foreach (GameObject cameraObject in cameras)
            {
                cameraObject.GetComponent<Camera>().enabled = false;
            }

            cameras[4].GetComponent<Camera>().enabled = true;
        }
    }
}
