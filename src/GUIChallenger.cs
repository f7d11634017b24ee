/*
 * References to the challenge HUD's labels and its target display.
 */
using UnityEngine;

public class GUIChallenger : MonoBehaviour
{
	public UILabel currentValue;
	public UILabel addValue;
	public GameObject targetGUI;
}
