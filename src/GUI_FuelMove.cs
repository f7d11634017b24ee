/*
 * Maps the attached slider from 0..1 onto -1..1 as the active fuel move value.
 */
using UnityEngine;

public class GUI_FuelMove : MonoBehaviour {
	
	UISlider slider;	
	
	// Use this for initialization
	void Awake () {
		slider = GetComponent<UISlider>();
	}
	
	public void OnChange () {
		// For example, 0.75 gives (0.75 - 0.5) * 2 = 0.5, and the centre 0.5 gives 0.
		InputManager.ActiveInputManager.moveFuelValue = (slider.value-0.5f)*2;
	}
}
