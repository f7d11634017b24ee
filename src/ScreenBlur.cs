using UnityEngine;

/// <summary>
/// Special blur that takes the texture at the start and blurs it.
/// </summary>
public class ScreenBlur : ScreenBlurBase {
    // Use this for initialization
    override protected void InitCamera() {
        // Blurs what the level's active camera shows.
        sourceCamera = Level.ActiveLevel.getActiveCamera();
    }

    /// <summary>
    /// Stores the blurred result before the base end handling runs.
    /// </summary>
    override protected void DoAtEnd() {
        Master.blurTexture = GetBlurredTexture();
        base.DoAtEnd();
    }
}
