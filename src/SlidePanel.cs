/*
 * Opens and closes a sliding menu panel through its Animator and turns the open button 180 degrees
 * on each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlidePanel : MonoBehaviour {

	[SerializeField]
	public GameObject openButton;
    public GameObject pauseMenuPanel;
    Animator anim;
    private bool isopenedMenu = false;

	// Use this for initialization
	void Start () {
       // The Animator starts disabled, then PressedKey runs once with the flag false, so the panel
       // opens at start and the button turns.
       anim = pauseMenuPanel.GetComponent<Animator>();
       anim.enabled = false;
	   PressedKey();
	}
	
    public void Update()
    {
    }

	public void PressedKey()
	{
		Debug.Log ("tuk");
		if (isopenedMenu == false)
		{	
			openButton.transform.Rotate (new Vector3(0,0,180));
			openMenu();
		}
		else
		{
			openButton.transform.Rotate (new Vector3(0,0,180));
			closeMenu();
		}
	}
	
    public void openMenu()
    {
        anim.enabled = true;
        anim.Play("Slide");
        isopenedMenu = true;
    }

    public void closeMenu()
    {
        isopenedMenu = false;
        anim.Play("Unslide");
    }
}
