/*
 * Builds a grid of tower info cards from a list filled in the Inspector. InitControls calls
 * GenerateItems, which passes each entry's fields to CreateButton. CreateButton clones the
 * ItemDesign template under Grid and writes the strings into its Text children by index. Cards are
 * named by their list index, and each call adds a full new set of cards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TOWERLIST : MonoBehaviour
{
	
	[Serializable]
	public class TowerLISTClass
	{
		public int ItemID;
		
		public string ItemText;
		
		public string Info1;
		public string Info2;
		public string Info3;
		public Sprite Picture;
		public string Cost;

		public string Cost2;
		public string Cost3;

		public string Lvl1;
		public string Lvl2;
		public string Lvl3;
		public string Dmg1;
		public string Dmg2;
		public string Dmg3;
	}
	
	
	public List<TowerLISTClass> towersClassList = new List<TowerLISTClass>();
	
	
	public Transform Gems;
	public Transform Grid;
	public Transform ItemDesign;
	public string TabName;
	
	public AudioSource audio;
	public AudioClip buttonSound;
	
	// Use this for initialization
	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void InitControls()
	{
		GenerateItems();
	}
	
	public void GoBack()
	{
		Application.Quit();
	}
	
	public void GenerateItems()
	{
		for(int i = 0; i < towersClassList.Count; i++)
		{		
			// ItemText.ToString() throws if ItemText is null, which stops the loop and leaves the
			// cards already made. Position and size are passed as zero.
			CreateButton(Grid, new Vector3(0, 0, 0), new Vector2(0, 0),
			             towersClassList[i].ItemText.ToString(), i.ToString(),
						 towersClassList[i].Picture, towersClassList[i].Info1, 
                         towersClassList[i].Cost, towersClassList[i].Info2, 
			             towersClassList[i].Info3, towersClassList[i].Cost2, 
			             towersClassList[i].Cost3, towersClassList[i].Lvl1, 
			             towersClassList[i].Lvl2, towersClassList[i].Lvl3, towersClassList[i].Dmg1, 
			             towersClassList[i].Dmg2, towersClassList[i].Dmg3);
		}
	}
	
	public void CreateButton(Transform panel, Vector3 position, Vector2 size, string Name, string number, 
		                         Sprite sprite, string info, string cost, string info2, string info3, string cost2, 
		                         string cost3, string lvl1, string lvl2, string lvl3, 
		                         string dmg1, string dmg2, string dmg3)
	{
		GameObject item = Instantiate(ItemDesign.gameObject);
		// Setting parent this way keeps the world transform, so the scale is reset to 1 afterwards
		// to undo any scaling from the parent.
		item.transform.parent = panel;
		item.name = number;
		
		item.AddComponent<RectTransform>();
		item.AddComponent<Button>();
		item.transform.position = position;
		item.transform.localScale = new Vector3(1,1,1);
		// GetComponentsInChildren returns components in hierarchy order, including the root, so
		// these indexes depend on the template's layout. Image 2 is the picture, and Text 5 is
		// never written, so it keeps its template text. Reordering the template's children shifts
		// every assignment.
		item.GetComponent<Button>().GetComponentsInChildren<Image>()[2].sprite = sprite;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[0].text = Name;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[1].text = info;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[2].text = cost;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[3].text = info2;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[4].text = info3;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[6].text = cost2;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[7].text = cost3;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[8].text = lvl1;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[9].text = lvl2;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[10].text = lvl3;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[11].text = dmg1;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[12].text = dmg2;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[13].text = dmg3;
	}
	
}
