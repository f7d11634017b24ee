/*
 * Gives this object's UITexture the shared blur texture from Master when it wakes.
 */
using UnityEngine;
public class UseBlurerTexture : MonoBehaviour
{
	private void Awake()
	{
		base.GetComponent<UITexture>().mainTexture = Master.blurTexture;
	}
}
