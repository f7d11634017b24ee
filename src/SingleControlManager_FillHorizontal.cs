/*
 * Keeps the base target height but stretches the target width to the full screen width.
 */
using UnityEngine;

public class SingleControlManager_FillHorizontal : SingleControlManager {
    public override Vector2 getTargetSize() {
        Vector2 targetSize = base.getTargetSize();
        targetSize = new Vector2(Screen.width, targetSize.y);
        return targetSize;
    }
}
