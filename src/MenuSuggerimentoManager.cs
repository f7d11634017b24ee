/*
 * Shows a hint panel for a scenario and mission. It loads an optional image from Resources and
 * builds localization keys for the title and text, both from the same zero-padded indices.
 */
using System;
using UnityEngine;

public class MenuSuggerimentoManager : MonoBehaviour
{
	public UITexture texture;
	public UILabelWriter challengerTitle;
	public UILabelWriter challengerText;
	public GameObject backgroundImage;
	
	public void initFromSuggerimento(int scenarioIndex, int mission, bool animated)
	{
		// Both indices are padded to two digits, so scenario 2, mission 5 looks up
		// "Suggerimenti/sugg0205".
		string textureName = String.Format("Suggerimenti/sugg{0:00}{1:00}",scenarioIndex,mission);
		UnityEngine.Object resource = Resources.Load(textureName);
		if(resource != null)
		{
			Texture img = (Texture)UnityEngine.Object.Instantiate(resource);
			
			texture.mainTexture = img;
			texture.width = img.width;
			texture.height = img.height;
			backgroundImage.SetActive(true);
			
			challengerTitle.GetComponent<UIWidget>().leftAnchor.absolute = 32;
		}
		else
		{
			// Without an image, the texture collapses to a 2-pixel-wide strip, the background is
			// hidden and the title sits closer to the left edge.
			texture.mainTexture = null;
			texture.width = 2;
			texture.height = 180;
			backgroundImage.SetActive(false);
			
			challengerTitle.GetComponent<UIWidget>().leftAnchor.absolute = 16;
		}
		
		challengerTitle.setText(Localization.Get(String.Format("mission{0:00}{1:00}_title",scenarioIndex,mission)), animated);
		// The body text is set without animation, whatever animated says.
		challengerText.setText(Localization.Get(String.Format("suggesting{0:00}{1:00}",scenarioIndex,mission)), false);
	}
	
	void Start()
	{
	}
}
