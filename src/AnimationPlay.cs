using UnityEngine;

public class AnimationPlay : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Assumes an Animation component on this same object; without one, anim is null and Play
        // throws.
        var anim = this.gameObject.GetComponent<Animation>();

        anim.Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
