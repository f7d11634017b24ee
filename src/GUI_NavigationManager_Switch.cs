/*
 * Shows which of the mission or custom target the active state manager has selected by colouring
 * that label on and the other off, enabling only the selected target's distance component and
 * blanking the other's text. The refresh runs when the object is enabled and after each switch.
 */
using UnityEngine;

public class GUI_NavigationManager_Switch : MonoBehaviour {

	public  Color colorOn;
	public  Color colorOff;
		
	public UILabel missionTargetLabel;
	public GUI_Target_Distance_Mission_Label missionTargetDistanceLabel;
	public UILabel customTargetLabel;
	public GUI_Target_Distance_Custom_Label customTargetDistanceLabel;
	
	void OnEnable () {
		RefreshLabels();
	}
	
	public void OnSwitch () {
		StateManager.ActiveStateManager.SwitchMissionCustom();
		// Refresh after toggling so the colours follow the new selection.
		RefreshLabels();
	}
	
	
	void RefreshLabels () {
	if (StateManager.ActiveStateManager.missionTargetSelected){
		missionTargetLabel.color = colorOn;
		customTargetLabel.color = colorOff;
		
		missionTargetDistanceLabel.enabled = true;
		customTargetDistanceLabel.enabled = false;
		// The deselected target's distance text is set to a dashed placeholder.
		customTargetDistanceLabel.GetComponent<UILabel>().text = " - - -";
		
	}else{
		customTargetLabel.color = colorOn;
		missionTargetLabel.color = colorOff;
		
		customTargetDistanceLabel.enabled = true;
		missionTargetDistanceLabel.enabled = false;
		missionTargetDistanceLabel.GetComponent<UILabel>().text = " - - -";
		
	}
	

}
	

}
