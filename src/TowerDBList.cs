/*
 * Builds info cards the same way as TOWERLIST, for a shorter record. InitControls calls
 * GenerateItems, which clones ItemDesign under Grid once per list entry, names each clone by its
 * index, and fills a picture and six Text slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TowerDBList : MonoBehaviour
{
	
	[Serializable]
	public class TowerDBClass
	{
		public int ItemID;
		
		public string ItemText;

		public string Description;

		public string Info2;
		public string Info3;
		public string Info4;
		public Sprite Picture;
		public string Cost;
	}

	
	public List<TowerDBClass> towersClassList = new List<TowerDBClass>();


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
			// A null ItemText throws here and stops the loop, leaving the cards already made in
			// place.
			CreateButton(Grid, new Vector3(0, 0, 0), new Vector2(0, 0),
			             towersClassList[i].ItemText.ToString(), i.ToString(),
			             towersClassList[i].Picture, towersClassList[i].Description, 
			             towersClassList[i].Cost, towersClassList[i].Info2, 
			             towersClassList[i].Info3, towersClassList[i].Info4);
		}
	}
	
	public void CreateButton(Transform panel, Vector3 position, Vector2 size, string Name, string number, 
		                         Sprite sprite, string info, string cost, string info2, string info3, string info4)
	{
		GameObject item = Instantiate(ItemDesign.gameObject);
		item.transform.parent = panel;
		item.name = number;
		
		item.AddComponent<RectTransform>();
		// Setting parent keeps the world scale, which is why the local scale is reset to 1 below.
		item.AddComponent<Button>();
		item.transform.position = position;
		item.transform.localScale = new Vector3(1,1,1);
		// The indexes follow the template's hierarchy order: Image 2 takes the picture,
		// Description goes to Text 1, Text 5 keeps its template text and Info4 goes to Text 6.
		item.GetComponent<Button>().GetComponentsInChildren<Image>()[2].sprite = sprite;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[0].text = Name;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[1].text = info;
        item.GetComponent<Button>().GetComponentsInChildren<Text>()[2].text = cost;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[3].text = info2;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[4].text = info3;
		item.GetComponent<Button>().GetComponentsInChildren<Text>()[6].text = info4;
	}
	
}
