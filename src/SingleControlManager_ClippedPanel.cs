/*
 * Positions the object and scales its UIPanel clip area and the listed child widgets by the base
 * scale ratio, so the clipped region and its contents resize together.
 */
using UnityEngine;

public class SingleControlManager_ClippedPanel : SingleControlManager {
    private UIPanel panel;

    [System.Serializable]
    public class ManagedClippedChild {
        public UIWidget widget;
        public Rect sizeAndPosition;
    }

    public ManagedClippedChild[] clippedChild;
    public Vector2 panelClipSize;

    public override void SetupPositionAndScale() {
        base.transform.localPosition = getTargetPos();
        float resizeRatio = getScaleRatio();

        panel = base.GetComponent<UIPanel>();
        // The clip is centred on the panel origin; e.g. panelClipSize 400x300 with ratio 0.5 gives
        // 200x150.
        panel.clipRange = new Vector4(0, 0, panelClipSize.x * resizeRatio, panelClipSize.y * resizeRatio);

        if (clippedChild != null) {
            foreach (ManagedClippedChild child in clippedChild) {
                // Sizes are truncated to int, and positions are scaled from the stored Rect x and
                // y.
                child.widget.width = (int)(child.sizeAndPosition.width * resizeRatio);
                child.widget.height = (int)(child.sizeAndPosition.height * resizeRatio);
                child.widget.transform.localPosition = new Vector3(child.sizeAndPosition.x, child.sizeAndPosition.y, 0) * resizeRatio;
            }
        }
    }
}
