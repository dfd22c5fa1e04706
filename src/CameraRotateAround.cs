using UnityEngine;

public class CameraRotateAround : MonoBehaviour {
    public Transform target;

    Vector3 point;

    private float speedMod = 0.2f;

    // Use this for initialization
    void Start () {
        point = target.transform.position;
        transform.LookAt(point);
    }

    // Update is called once per frame
    void Update () {
        // Orbits about the world Y axis at 20 * 0.2 = 4 degrees per second, frame-rate
        // independent.
        transform.RotateAround(point, new Vector3(0.0f, 1.0f, 0.0f), 20 * Time.deltaTime * speedMod);
    }
}
