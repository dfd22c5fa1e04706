/*
 * Recolors a Renderer's material, or a Light when there is no Renderer, either one channel at a
 * time from slider values or to a random opaque color on click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeColor : MonoBehaviour, IPointerClickHandler {

	void OnEnable () {

	}

	public void SetRed(float value)
	{
		OnValueChanged(value, 0);
	}

	public void SetGreen(float value)
	{
		OnValueChanged(value, 1);
	}

	public void SetBlue(float value)
	{
		OnValueChanged(value, 2);
	}

	/// <summary>
	/// Channels 0, 1 and 2 are red, green and blue through the Color indexer, which throws outside
	/// 0 to 3. With neither component present, the edited white color is dropped.
	/// </summary>
	public void OnValueChanged(float value, int channel)
	{
		Color col = Color.white;

		if (GetComponent<Renderer>() != null)
		{
			col = GetComponent<Renderer>().material.color;
		} else if (GetComponent<Light>() != null)
		{
			col = GetComponent<Light>().color;
		}

		col[channel] = value;
		
		if (GetComponent<Renderer>() != null)
		{
			GetComponent<Renderer>().material.color = col;
		} else if (GetComponent<Light>() != null)
		{
			GetComponent<Light>().color = col;
		}
	}

	public void OnPointerClick (PointerEventData data)
	{	
		if (GetComponent<Renderer>() != null)
		{
			GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1.0f);
		} else if (GetComponent<Light>() != null)
		{
			GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1.0f);
		}
	}
}
