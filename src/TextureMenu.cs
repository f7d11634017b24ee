/*
 * On enable, this puts the object on a fixed layer and sets the back camera's orthographic size
 * from the camera's aspect ratio.
 */
using UnityEngine;

public class TextureMenu : MonoBehaviour
{
	
	public Camera BackCamera;
	int layer = 18;
	float faspectRatio = 1.775f;
	
	void Awake()
	{
	}
	
	void OnEnable()
	{
		
		if(this.gameObject.layer != layer) this.gameObject.layer = layer;
		if(BackCamera!=null)
		{
			faspectRatio = BackCamera.aspect;
			// An aspect of 1.8 or wider gets size 4, and narrower ones get 5.
			if(faspectRatio >= 1.8f)
			{
				BackCamera.orthographicSize = 4;
			}
			else
			{
				BackCamera.orthographicSize = 5f;
			}
		}
	}
}
