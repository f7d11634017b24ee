/*
 * Shows the distance in km, to one decimal, from the aircraft to the first waypoint tag.
 */
using UnityEngine;

public class GUI_Target_Distance_Custom_Label : MonoBehaviour
{
	void Update()
	{
		foreach (TargetTag tag in TargetTag.AllTargetTags)
		{
			if (tag.IsWaypoint)
			{
				float km = Vector3.Distance(tag.transform.position, StateManager.ActiveStateManager.AircraftPosition) / 1000f;
				GetComponent<UILabel>().text = string.Format(Master.AppCulture, "{0:0.0} km", km);
				// If no waypoint exists, the label keeps its old text.
				return;
			}
		}
	}
}
