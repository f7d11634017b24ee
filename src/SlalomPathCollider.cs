/*
 * Marks one slalom gate as passed when the aircraft's nose enters its trigger, and makes the gate
 * the controller expects next pulse in colour.
 */
using UnityEngine;

public class SlalomPathCollider : MonoBehaviour {
    public Material passMaterial;
    public int index;
    public int total;
    private Color orange = new Color(1f,0.75f,0f,1f);

    void OnTriggerEnter(Collider other)
    {
        // Passes are ignored while PathRecorder.recordActive is true.
        if (other.gameObject.name.Equals("NoseTrigger") && !PathRecorder.recordActive)
        {
            if (GetComponent<AudioSource>())
                GetComponent<AudioSource>().Play();
            ChallengerController_Slalom.instance.notifyPass(index,total);
            GetComponent<Renderer>().material = passMaterial;
			// Disabling the component stops Update, so the pulse can no longer overwrite the
			// passed material.
			this.enabled = false;
        }
    }
    void Update()
    {
        if (ChallengerController_Slalom.instance.nextRectIndex == index)
        {
            // abs(cos(5t)) repeats about every 0.63 s, moving the colour between red and orange.
            GetComponent<Renderer>().material.color = Color.Lerp(Color.red, orange, Mathf.Abs(Mathf.Cos(Time.time * 5)));
        }
    }

}
