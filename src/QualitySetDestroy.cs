/*
 * Once, at Start, compares the global quality level with a threshold and, when it is strictly
 * lower, either deactivates, hides, destroys or re-materials this object according to the chosen
 * mode.
 */
using UnityEngine;

public class QualitySetDestroy : MonoBehaviour {

    public enum QualitySetDisableMode
    {
        ActiveFalse,MeshRender,Destroy,Material
    }

    public QualitySetDisableMode disableMode;
    public Material lowerMaterial;
    public int DestroyIfQualityGlobalLevelUnder = (int)QualityLevel.Simple;

    void Start()
    {
        // Runs only at Start, so raising or lowering quality later does not re-apply it.
        if (QualitySet.GlobalLevel < DestroyIfQualityGlobalLevelUnder)
        {
            if (disableMode==QualitySetDisableMode.ActiveFalse)
                this.gameObject.SetActive(false);

            if (disableMode == QualitySetDisableMode.MeshRender)
                GetComponent<Renderer>().enabled=false;

            if (disableMode == QualitySetDisableMode.Destroy)
                Destroy(this.gameObject);

            // Uses the renderer's material property, which gives this renderer its own material
            // instance.
            if (disableMode == QualitySetDisableMode.Material)
                GetComponent<Renderer>().material = lowerMaterial;

        }
    }

}
