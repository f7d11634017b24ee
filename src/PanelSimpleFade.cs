/*
 * Fades a UIPanel's alpha over timeToFade real-time seconds, from 1 to 0, or from 0 to 1 when
 * inverse is set. StartFade resets the alpha and the timer, then Update drives the alpha and, once
 * done, optionally messages AtEndTargetObject and stops.
 */
using UnityEngine;


public class PanelSimpleFade : MonoBehaviour
{
	public bool inverse;
	public bool autoStart=true;
	UIPanel panel;

	public GameObject AtEndTargetObject;
	public string AtEndTargetMessage;
	
	private bool started=false;
	
	void Awake() {
		panel=GetComponent<UIPanel>();
		panel.alpha=inverse?0:1;
		//to avoid weird problems (like a black screen)
		if(inverse) {
			gameObject.SetActive(false);
		}
	}
	
	void OnEnable() {
		if(autoStart) {
			StartFade();
		}
	}

	// Use this for initialization
	void Start ()
	{
		if(autoStart) {
			StartFade();
		}
	}
	
	public float timeToFade=1;
	float startTime;
	
	public void StartFade() {
		panel.alpha=inverse?0:1;
		started=true;
		startTime=Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!started) return;
		// Real time ignores Time.timeScale; e.g. timeToFade 2 with 0.5s elapsed gives 0.25.
		float tmp=Mathf.Clamp01((Time.realtimeSinceStartup-startTime)/timeToFade);
		
		panel.alpha=inverse?tmp:1-tmp;
		
		// Clamp01 makes this exactly 1 once the elapsed time reaches timeToFade.
		if(tmp==1) {
			if(AtEndTargetObject!=null && !string.IsNullOrEmpty(AtEndTargetMessage)) {
				AtEndTargetObject.SendMessage(AtEndTargetMessage, SendMessageOptions.DontRequireReceiver);
			}
			started=false;
		}
	}	
}
