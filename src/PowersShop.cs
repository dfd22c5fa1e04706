using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class PowersShop : MonoBehaviour 
{
	// Power Shop General purpose variables
	public Transform Gems;
	public Transform Grid;
	public Transform ItemDesign;
	public string TabName;
		
	// Buttons sounds
	public AudioSource audio;
	public AudioClip buttonSound;
	
	// Item structure
	[Serializable]
	public class ShopItemClass
	{
		public int ItemID;
		public string ItemText;
		public string Description;
		public bool Bought;
		public int GemsCost;
		public Sprite Picture;
	}
		
	public List<ShopItemClass> shopItems = new List<ShopItemClass>();
	
	void Start ()
	{
		GameBillingManagerExample.init();
	}
		
	// Update is called once per frame
	void Update () 
	{
		// Get the gems image and text
		Text txt = Gems.GetComponentInChildren<Text>();
		
		// Polled every frame so that a balance written elsewhere into PlayerPrefs shows up without
		// an explicit refresh.
		if(txt != null)
		{
			int gems = GetGems();		
			txt.text = gems.ToString();			
		}
		
	}
	
	/// <summary>
	/// Also writes the label, so Gems needs a Text child. An absent key is seeded and saved as 200.
	/// </summary>
	public int GetGems()
	{
		// Get the gems image and text
		Text txt = Gems.GetComponentInChildren<Text>();
		
		if(PlayerPrefs.HasKey("Gems"))
		{
			int gems = PlayerPrefs.GetInt("Gems");
			txt.text = gems.ToString();
			return gems;
		}
		else
		{
			PlayerPrefs.SetInt("Gems",200);
			txt.text = "200";
			return 200;
		}
	}
	
	// Initialization
    // Called from shop tab navigation control
	public void InitControls()
	{
		GenerateItems();	// Power buttons
		GetGems();		// Gems
	}
	
	// BUY PURCHASE ITEM
	public void BuyItem(int powerID, int costGems)
	{			
		audio.PlayOneShot(buttonSound);
		
		int currentGems = GetGems();
		
		Debug.Log("POWER SELECTED: " + powerID);
		
		// IDs 1 to 3 only start a store purchase; only ID 4 spends gems here.
		switch(powerID)
		{
			// Purchase 1000 gems
			case 1:

                GameBillingManagerExample.purchase("small_bag_of_gems");
				break;
				
			// Purchase 5000 gems
			case 2:

                GameBillingManagerExample.purchase("large_bag_of_gems");
				break;
				
			// Purchase instant defense
			case 3:
                GameBillingManagerExample.purchase("premium_defender");
				break;
				
			// Premium time Gold rewards
			case 4:
				// For example, 300 gems and a cost of 120 leave 180 saved; a cost above the
				// balance changes nothing.
				if(costGems > currentGems)
				{
					AN_PoupsProxy.showMessage("Message","You don't have enough gems!",AndroidDialogTheme.ThemeDeviceDefaultDark);
				}
				else
				{
					// Each purchase adds one stacked boost; a missing key counts as zero.
					if(PlayerPrefs.HasKey("GoldBoost"))
					{
						PlayerPrefs.SetInt("GoldBoost",PlayerPrefs.GetInt("GoldBoost") + 1);
					}
					else
					{
						PlayerPrefs.SetInt("GoldBoost",1);
					}
					
					
					AN_PoupsProxy.showMessage("Message","Gold Boost purchased!",AndroidDialogTheme.ThemeDeviceDefaultDark);
					
					currentGems -= costGems;
					PlayerPrefs.SetInt("Gems",currentGems);
					GetGems();
				}
				break;
		}
		
		// Deactivate the items we bought
		foreach (Button newButton in Grid.GetComponentsInChildren<Button>())
		{
			// Button names are item IDs, set in CreateButton, so this key matches the one
			// GenerateItems checks.
			if(PlayerPrefs.HasKey("PowerUp" + newButton.name) && PlayerPrefs.GetInt("PowerUp" + newButton.name) == 1)
			{
				newButton.gameObject.SetActive(false);
			}
		}
		
		currentGems = GetGems();
		
		// Get the gems image and text
		Text txt = Gems.GetComponentInChildren<Text>();
		txt.text = currentGems.ToString();
	}
		
	// Go back to previous scene
	public void GoBack()
	{
		Application.Quit();
	}
		
	// --- SHOP PANELS ---
	
	// Generate power items
	public void GenerateItems()
	{		
		int numberofItems = 0;

		foreach(ShopItemClass item in shopItems)
		{
			// Get purchase button states
			if(PlayerPrefs.HasKey("PowerUp" + item.ItemID.ToString()) && PlayerPrefs.GetInt("PowerUp" + item.ItemID.ToString()) == 1)
			{
				// Only a stored value of exactly 1 counts as owned; such items get no button.
				item.Bought = true;
			}

			numberofItems++;
		}

		for(int i = 0; i < numberofItems; i++)
		{
			if(!shopItems[i].Bought)
			{
				CreateButton(Grid,new Vector3(0,0,0),new Vector2(0,0),shopItems[i].ItemText.ToString(),i.ToString(),shopItems[i].Picture,shopItems[i].GemsCost.ToString(),shopItems[i].ItemID,shopItems[i].Description);
			}
		}
	}
	
	public void CreateButton(Transform panel, Vector3 position, Vector2 size, string Name, string number,Sprite sprite, string cost, int ID, string info)
	{
		GameObject newButton = Instantiate(ItemDesign.gameObject);
		newButton.transform.parent = panel;
		// The name must stay the item ID, because BuyItem builds the PowerUp keys from it.
		newButton.name = ID.ToString();
		
		newButton.AddComponent<RectTransform>();
		
		newButton.AddComponent<Button>();

		newButton.transform.position = position;
		newButton.transform.localScale = new Vector3(1,1,1);	// messes up the scale due to parent element
		
		// Set the image in the picture element
		newButton.GetComponent<Button>().GetComponentsInChildren<Image>()[1].sprite = sprite;
		
		// Set the item name in the text
		newButton.GetComponent<Button>().GetComponentsInChildren<Text>()[0].text = Name;
		
		// Set the description
		newButton.GetComponent<Button>().GetComponentsInChildren<Text>()[1].text = info;
		
		// if not boost, hide the banner with the price
		if(ID != 4)
		{
			// These indices follow the prefab's child order; Image index 0 is the root's own Image
			// if it has one.
			newButton.GetComponent<Button>().GetComponentsInChildren<Image>()[2].enabled = false;
			newButton.GetComponent<Button>().GetComponentsInChildren<Text>()[2].enabled = false;
		}
		else
		{
			// Set the cost of the item
			newButton.GetComponent<Button>().GetComponentsInChildren<Text>()[2].text = cost;
		}
							
		// Cost came from GemsCost.ToString, so converting it back yields the same number.
		newButton.GetComponent<Button>().onClick.AddListener(() => BuyItem(ID,Convert.ToInt32(cost)));
	}
}
