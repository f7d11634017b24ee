/*
 * Flags, through static fields shared by every zone, when the aircraft's nose is inside a stop
 * zone, and shows or hides the zone's renderers.
 */
using UnityEngine;

public class StopZoneDetector : MonoBehaviour {
    [Tooltip("Quando l'aereo sarà con il 'NoseTrigger' all'interno di questa aerea, la variabile statica StopZoneDetector.currentZoneTag sarà valorizzata con questo valore")]
    public string zoneTag = "StopZone";

    /// <summary>
    /// Static state is shared by all instances, so the most recently entered zone wins.
    /// </summary>
    public static string currentZoneTag = string.Empty;
    public GameObject SourceObject;
    public Renderer[] renderes;

    public static bool aircraftIsInside;

    public static StopZoneDetector zoneDetector;

    public void Hide()
    {
        foreach (Renderer r in renderes)
            r.enabled = false;
    }

    public void Show()
    {
        foreach (Renderer r in renderes)
            r.enabled = true;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Equals("NoseTrigger"))
        {
            currentZoneTag = zoneTag;
            aircraftIsInside = true;
            zoneDetector = this;
        }
    }

    /// <summary>
    /// Exit clears only aircraftIsInside; currentZoneTag and zoneDetector still name the last zone
    /// entered.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("NoseTrigger"))
        {
            aircraftIsInside = false;
        }
    }
}
