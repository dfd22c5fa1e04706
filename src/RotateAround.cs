using UnityEngine;

public class RotateAround : MonoBehaviour {
	public float rotationSpeed;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // rotationSpeed is degrees per second; the pivot is fixed in world space, not the object's
        // own position.
        transform.RotateAround(new Vector3(0, -4.5f, 0), Vector3.up, rotationSpeed * Time.deltaTime);
	}
}
