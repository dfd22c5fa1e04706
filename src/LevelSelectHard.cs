using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Same flow as LevelSelect, but GoBack quits the app.
/// </summary>
public class LevelSelectHard : MonoBehaviour
{
    [Header("UI PANELS")]
    public Transform Gems;
    public Transform Grid;

    [Header("BUTTON")]
    public Transform LevelButton;

    [Header("BUTTON SPRITES")]
    public Sprite sprite_Completed;
    public Sprite sprite_NotCompleted;

    [Header("BUTTON SOUND")]
    public AudioSource audio;
    public AudioClip buttonSound;

    [Header("LEVELS")]
    public List<Level_Class> levels = new List<Level_Class>();

    [Serializable]
    public class Level_Class
    {
        public int LevelID;
        public string SceneName;
        public bool Completed;
        public int GemsRewarded;
        public int Runs;
    }

    // Use this for initialization
    void Start()
    {
        // Keeps the screen awake on this menu.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    // Update is called once per frame
    void Update()
    {
    }

    public void GetGems()
    {

        Text gemsText = Gems.GetComponentInChildren<Text>();
        // A missing "Gems" key is set to the starting balance of 100.
        if (PlayerPrefs.HasKey("Gems"))
        {
            gemsText.text = PlayerPrefs.GetInt("Gems").ToString();
        }
        else
        {
            PlayerPrefs.SetInt("Gems", 100);
            gemsText.text = "100";
        }




    }
    public void InitControls()
    {
        GenerateLevels();
        GetGems();
    }

    //load level
    public void LoadLevel(string ButtonScene)
    {
        audio.PlayOneShot(buttonSound);
        Loading.SceneName = ButtonScene;
        // The loader scene opens whatever Loading.SceneName holds at this point.
        Application.LoadLevel("Loading");
    }

    public void GoBack()
    {
       Application.Quit();
    }

    //Generate levels
    //This metod will fins if the level is completed and will queze it  but befor that there is check to see if level is unlocked if not it will not create a button
    public void GenerateLevels()
    {
        //here we save the number of the levels to int lvlLenth
        int lvlLenth = 0;
        //foreach loop to see if we need to unlock or lock the level
        foreach (Level_Class t in levels)
        {
            //see if the level is completed or not
            if (PlayerPrefs.HasKey(t.SceneName + "_Completed"))
            {
                // A level counts as completed only when its stored value is 1.
                if (PlayerPrefs.GetInt(t.SceneName + "_Completed") == 1)
                {
                    t.Completed = true;
                }
            }
            //Gems are sheated her so we can proccess them when we complete the level this because we want to hide the gem reson if the level is not locked
            PlayerPrefs.SetInt(t.SceneName + "_RewardGems", t.GemsRewarded);

            lvlLenth++;
        }

        //foreach loop to get the id of t
        for (int i = 0; i < lvlLenth; i++)
        {
            //change lock sprite acording to level
            Sprite lockSprite = new Sprite();
            if (levels[i].Completed)
            {
                lockSprite = sprite_Completed;
            }
            else
            {
                lockSprite = sprite_NotCompleted;
            }
            //to check if is unlocked or not
            if (i > 0)
            {
                // Each level unlocks only when the previous one is completed. Index 0 is always
                // shown.
                if (levels[i - 1].Completed == true)
                {
                    //change the transform panel in this line of code for startless and other maps
                    CreateButton(Grid, new Vector3(0, 0, 0), new Vector2(0, 0), levels[i].SceneName, (i + 1).ToString(), lockSprite);
                }

            }
            else
            {
                //change the transform panel in this line of code for startless and other maps
                CreateButton(Grid, new Vector3(0, 0, 0), new Vector2(0, 0), levels[i].SceneName, (i + 1).ToString(), lockSprite);
            }
        }

    }

    //creates level button
    public void CreateButton(Transform panel, Vector3 position, Vector2 size, string Name, string number, Sprite sprite)
    {
        GameObject t = Instantiate(LevelButton.gameObject);
        t.transform.parent = panel;
        // The scene name is also the button name, and the click handler loads that name.
        t.name = Name;
        t.AddComponent<RectTransform>();
        t.AddComponent<Button>();
        t.transform.position = position;
        t.transform.localScale = new Vector3(1, 1, 1);
        //Set the button sprite acording to passed argument
        t.GetComponent<Button>().GetComponentInChildren<Image>().sprite = sprite;
        // The first Text child gets the level number.
        t.GetComponent<Button>().GetComponentInChildren<Text>().text = number;
        //Set the prefab GemsAwarded GameObject to active or not, depending if the gems has been earned or not
        if (PlayerPrefs.HasKey(Name + "_Perfect"))
        {
            // The star count (0 to 3) picks how many of Image children 1 to 3 are enabled.
            if (PlayerPrefs.GetInt(Name + "_Perfect") == 0)
            {
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[1].enabled = false;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[2].enabled = false;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[3].enabled = false;

            }
            if (PlayerPrefs.GetInt(Name + "_Perfect") == 1)
            {
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[1].enabled = true;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[2].enabled = false;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[3].enabled = false;
            }
            if (PlayerPrefs.GetInt(Name + "_Perfect") == 2)
            {
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[1].enabled = true;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[2].enabled = true;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[3].enabled = false;
            }
            if (PlayerPrefs.GetInt(Name + "_Perfect") == 3)
            {
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[1].enabled = true;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[2].enabled = true;
                t.GetComponent<Button>().GetComponentsInChildren<Image>()[3].enabled = true;
            }
        }
        else
        {
            // A level with no star record shows no stars.
            t.GetComponent<Button>().GetComponentsInChildren<Image>()[1].enabled = false;
            t.GetComponent<Button>().GetComponentsInChildren<Image>()[2].enabled = false;
            t.GetComponent<Button>().GetComponentsInChildren<Image>()[3].enabled = false;
        }
        //Set the level in the button that you need to load.
        t.GetComponent<Button>().onClick.AddListener(() => LoadLevel(t.name));
    }
}
