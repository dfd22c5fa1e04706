using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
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
        // Keeps the device screen on while the level list is shown.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    // Update is called once per frame
    void Update()
    {
    }

    public void GetGems()
    {

        Text gemsText = Gems.GetComponentInChildren<Text>();
        // The first run seeds a balance of 100 gems, shared with the shop under the same "Gems"
        // key.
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
        // Levels are built before the gem count is read; both read PlayerPrefs only.
        GenerateLevels();
        GetGems();
    }

    //load level
    public void LoadLevel(string ButtonScene)
    {
        audio.PlayOneShot(buttonSound);
        Loading.SceneName = ButtonScene;
        // The loading scene reads Loading.SceneName, so it must be set before this call.
        Application.LoadLevel("Loading");
    }

    public void GoBack()
    {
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
                // Only a stored value of exactly 1 marks a level completed; a missing key or any
                // other value leaves the inspector value as it is.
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
                // A level gets a button only when the one before it is completed, so the first
                // incomplete level is the last one shown. For example, with levels 1 and 2
                // completed, buttons 1, 2 and 3 appear.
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
        // The clone is named after the scene, and the click listener later loads t.name, so
        // renaming the clone changes which scene opens.
        GameObject t = Instantiate(LevelButton.gameObject);
        t.transform.parent = panel;
        t.name = Name;
        t.AddComponent<RectTransform>();
        t.AddComponent<Button>();
        t.transform.position = position;
        t.transform.localScale = new Vector3(1, 1, 1);
        //Set the button sprite acording to passed argument
        t.GetComponent<Button>().GetComponentInChildren<Image>().sprite = sprite;
        // The label is the first Text found under the button, so the prefab's child order decides
        // which text shows the number.
        t.GetComponent<Button>().GetComponentsInChildren<Text>()[0].text = number;
        //Set the prefab GemsAwarded GameObject to active or not, depending if the gems has been earned or not
        if (PlayerPrefs.HasKey(Name + "_Perfect"))
        {
            // "_Perfect" holds 0 to 3 and turns on that many star images, at Image indexes 1 to 3.
            // Index 0 is the button's own sprite.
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
            // With no "_Perfect" key, all three stars stay hidden.
            t.GetComponent<Button>().GetComponentsInChildren<Image>()[1].enabled = false;
            t.GetComponent<Button>().GetComponentsInChildren<Image>()[2].enabled = false;
            t.GetComponent<Button>().GetComponentsInChildren<Image>()[3].enabled = false;
        }
        //Set the level in the button that you need to load.
        t.GetComponent<Button>().onClick.AddListener(() => LoadLevel(t.name));
    }
}
