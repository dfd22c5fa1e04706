/*
 * Runs a tower upgrade shop whose progress is kept in PlayerPrefs under "Gems", "Tower<id>" (1
 * once bought) and "Tower<id>_Level". InitControls fills the grid: GenerateItems makes one card
 * per entry through CreateButton, and each card shows the stored level on its slider and that
 * level's price. A card's buy button calls BuyTower, which checks and deducts gems, raises the
 * level, copies it to linked towers and then redraws every card.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using TDTK;

public class ShopItems : MonoBehaviour
{
    [Header("UI PANELS")]
    public Transform Gems;
    /// <summary>
    /// Parent of the generated cards; BuyTower walks its Button children and treats each name as a
    /// tower ID.
    /// </summary>
    public Transform Grid;
    public Transform ItemDesign;
    public string TabName;

    [Header("Sound")]
    public AudioSource audio;
    public AudioClip buttonSound;

    [Header("LEVELS")]
    public List<ShopItemClass> shopItems = new List<ShopItemClass>();

    [Serializable]
    public class ShopItemClass
    {
        /// <summary>
        /// Used as the PlayerPrefs key suffix, as the card's name and as an index into the list
        /// from TowerDB.Load, so it must be a valid index there.
        /// </summary>
        public int ItemID;
        public string ItemText;
        public bool Bought;
        /// <summary>
        /// Price per level, indexed by the level shown on the card's slider; level 0 reads the
        /// first entry, and the redraw after the fifth purchase can read index 5.
        /// </summary>
        public int[] GemsCost;

        public Sprite Picture;
        /// <summary>
        /// IDs of other towers whose level is set to this tower's new level after each purchase.
        /// </summary>
        public int[] updateIDs;

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public int GetGems()
    {
        Text gemsText = Gems.GetComponentInChildren<Text>();
        if (PlayerPrefs.HasKey("Gems"))
        {
            int gems = PlayerPrefs.GetInt("Gems");
            gemsText.text = gems.ToString();
            return gems;
        }
        else
        {
            PlayerPrefs.SetInt("Gems", 100);
            gemsText.text = "100";
            return 100;
        }
    }
    /// <summary>
    /// Start is empty, so the grid is filled only when something calls this.
    /// </summary>
    public void InitControls()
    {
        GenerateItems();
        GetGems();

    }

    /// <summary>
    /// Both branches of the Tower key check run the same steps. Example: 150 gems, a cost of 100
    /// and level 2 give level 3, linked towers at level 3 and 50 gems left.
    /// </summary>
    public void BuyTower(int TowerID, int costGems, int[] updateIDs, int[] cost)
    {
        audio.PlayOneShot(buttonSound);
        int gems = GetGems();
        if (PlayerPrefs.HasKey("Tower" + TowerID))
        {
            // The check is strict, so a price equal to the balance is accepted and leaves 0 gems.
            if (costGems > gems)
            {
                AN_PoupsProxy.showMessage("Message", "You don't have enough gems!");
            }
            else
            {

                PlayerPrefs.SetInt("Tower" + TowerID.ToString(), 1);
                if (PlayerPrefs.HasKey("Tower" + TowerID.ToString() + "_Level"))
                {
                    PlayerPrefs.SetInt("Tower" + TowerID.ToString() + "_Level", PlayerPrefs.GetInt("Tower" + TowerID.ToString() + "_Level") + 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Tower" + TowerID.ToString() + "_Level", 1);
                }
                foreach (int id in updateIDs)
                {
                    // Linked towers take this level even if theirs was higher, and their own Tower
                    // key is not set.
                    PlayerPrefs.SetInt("Tower" + id.ToString() + "_Level", PlayerPrefs.GetInt("Tower" + TowerID.ToString() + "_Level"));
                }

                AN_PoupsProxy.showMessage("Message", "The Tower is upgraded!");
                gems = gems - costGems;
                PlayerPrefs.SetInt("Gems", gems);
                Text gemsText = Gems.GetComponentInChildren<Text>();
                gemsText.text = gems.ToString();
            }
        }
        else
        {
            if (costGems > gems)
            {
                AN_PoupsProxy.showMessage("Message", "You don't have enough gems!");
            }
            else
            {
                PlayerPrefs.SetInt("Tower" + TowerID.ToString(), 1);
                if (PlayerPrefs.HasKey("Tower" + TowerID.ToString() + "_Level"))
                {
                    PlayerPrefs.SetInt("Tower" + TowerID.ToString() + "_Level", PlayerPrefs.GetInt("Tower" + TowerID.ToString() + "_Level") + 1);
                }
                else
                {
                    PlayerPrefs.SetInt("Tower" + TowerID.ToString() + "_Level", 1);
                }
                foreach (int id in updateIDs)
                {
                    PlayerPrefs.SetInt("Tower" + id.ToString() + "_Level", PlayerPrefs.GetInt("Tower" + TowerID.ToString() + "_Level"));
                }
                AN_PoupsProxy.showMessage("Message", "The Tower is upgraded!");
                gems = gems - costGems;
                PlayerPrefs.SetInt("Gems", gems);
                Text gemsText = Gems.GetComponentInChildren<Text>();
                gemsText.text = gems.ToString();

            }
        }
        // Redraws every card. GetComponentsInChildren also yields the nested buy buttons, which
        // are skipped unless a Tower key exists for their name.
        foreach (Button b in Grid.GetComponentsInChildren<Button>())
        { 
                if (PlayerPrefs.HasKey("Tower" + (b.name)))
                {
                    if (PlayerPrefs.GetInt("Tower" + (b.name)) == 1)
                    {
                        if (PlayerPrefs.HasKey("Tower" + (b.name) + "_Level"))
                        {
                            b.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value = PlayerPrefs.GetInt("Tower" + (b.name) + "_Level");
                        }
                        else
                        {
                            b.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value = 0;
                        }

                        // Only the bought card's price text moves to the new level's cost; linked
                        // cards keep their old price text.
                        if (TowerID.ToString() == b.GetComponent<Button>().name)
                        {
                            b.GetComponent<Button>().GetComponentsInChildren<Text>()[0].text = cost[Convert.ToInt32(b.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value)].ToString();
                        }
                    }
                    // GetInt gives 0 for a missing key. Index 1 is the buy button because index 0
                    // is the card's own Button, so a level of 5 or more hides it.
                    if (PlayerPrefs.GetInt("Tower" + (b.name) + "_Level") > 4)
                    {
                        if (b.GetComponent<Button>().GetComponentsInChildren<Button>().Length > 1)
                        {
                            b.GetComponent<Button>().GetComponentsInChildren<Button>()[1].gameObject.SetActive(false);
                        }
                    }
                }

        }

    }

    //go back to the menu
    public void GoBack()
    {
        Application.Quit();

    }

    public void GenerateItems()
    {
        List<UnitTower> listOftowers = TowerDB.Load();
        int itemsLength = 0;
        foreach (ShopItemClass t in shopItems)
        {
            if (PlayerPrefs.HasKey("Tower" + (t.ItemID.ToString())))
            {
                if (PlayerPrefs.GetInt("Tower" + (t.ItemID.ToString())) == 1)
                {
                    t.Bought = true;
                }
            }

            itemsLength++;

        }

        for (int i = 0; i < itemsLength; i++)
        {

            CreateButton(Grid, new Vector3(0, 0, 0), new Vector2(0, 0), shopItems[i].ItemText.ToString(), i.ToString(), shopItems[i].Picture, shopItems[i].GemsCost, shopItems[i].ItemID, listOftowers[shopItems[i].ItemID].GetDespGeneral(), shopItems[i].updateIDs);


        }

    }

    //creates item button
    public void CreateButton(Transform panel, Vector3 position, Vector2 size, string Name, string number, Sprite sprite, int[] cost, int ID, string info, int[] updatesIDs)
    {
        // Named by tower ID so the redraw in BuyTower can map each card back to its PlayerPrefs
        // keys.
        GameObject t = Instantiate(ItemDesign.gameObject);
        t.transform.parent = panel;
        t.name = ID.ToString();
        t.AddComponent<RectTransform>();
        t.AddComponent<Button>();
        t.transform.position = position;
        // Scale is reset after parenting, because assigning the parent keeps the world scale and
        // would otherwise change localScale under a scaled canvas.
        t.transform.localScale = new Vector3(1, 1, 1);
        //Set the button sprite acording to passed argument
        t.GetComponent<Button>().GetComponentsInChildren<Image>()[1].sprite = sprite;
        // The child order of the ItemDesign prefab fixes these indexes: Text 0 is the price, 1 the
        // name and 2 the description.
        t.GetComponent<Button>().GetComponentsInChildren<Text>()[1].text = Name;
        t.GetComponent<Button>().GetComponentsInChildren<Text>()[2].text = info;
        // The slider shows the stored level, or 0 when the tower has none.
        if (PlayerPrefs.HasKey("Tower" + (ID.ToString() + "_Level")))
        {
            t.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value = PlayerPrefs.GetInt("Tower" + (ID.ToString() + "_Level"));
        }
        else
        {
            t.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value = 0;
        }

        // The price comes from the slider's level; for example, level 2 shows cost[2].
        t.GetComponent<Button>().GetComponentsInChildren<Text>()[0].text = cost[Convert.ToInt32(t.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value)].ToString();
        if (PlayerPrefs.HasKey("Tower" + (ID.ToString()) + "_Level"))
        {
            // Below level 5 the buy button is wired up; at 5 or more it is hidden.
            if (PlayerPrefs.GetInt("Tower" + (ID.ToString()) + "_Level") < 5)
            {
                // The price is read from the slider when the button is clicked, so once a redraw
                // raises the level, the next click charges the new level's price.
                t.GetComponent<Button>().GetComponentsInChildren<Button>()[1].onClick.AddListener(() => BuyTower(ID, cost[Convert.ToInt32(t.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value)], updatesIDs, cost));
            }
            else
            {
                t.GetComponent<Button>().GetComponentsInChildren<Button>()[1].gameObject.SetActive(false);
            }
        }
        else
        {
            // A tower with no stored level can always be bought.
            t.GetComponent<Button>().GetComponentsInChildren<Button>()[1].onClick.AddListener(() => BuyTower(ID, cost[Convert.ToInt32(t.GetComponent<Button>().GetComponentsInChildren<Slider>()[0].value)], updatesIDs, cost));
            t.GetComponent<Button>().GetComponentsInChildren<Button>()[1].gameObject.SetActive(true);
        }


    }
}
