/*
 * A menu screen; InitView shows it.
 */
using UnityEngine;

public class MenuView : MonoBehaviour
{
	public virtual void InitView()
	{
		gameObject.SetActive(true);
	}
}
