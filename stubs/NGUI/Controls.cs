// Replacement for the NGUI widget kit's controls (progress bar, slider, scroll view, buttons, camera selection, centring) and NGUITools, written from their callers.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public delegate void OnDragFinished();

	public OnDragFinished onDragFinished;
	float mValue;

	public float value
	{
		get
		{
			return mValue;
		}
		set
		{
			float v = Mathf.Clamp01(value);
			if (v != mValue)
			{
				mValue = v;
				gameObject.SendMessage("OnChange", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragFinished();

	public OnDragFinished onDragFinished;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public Vector3 currentMomentum;

	public UIPanel panel => GetComponent<UIPanel>();
}

public class UIToggle : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// A plain flag here; NGUI's isEnabled property follows the button's collider.
	/// </summary>
	public bool isEnabled = true;
}

public class UIButtonKeys : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
}

public class UICenterOnChild : MonoBehaviour
{
	/// <summary>
	/// Moves the panel at once, whereas NGUI springs it to the target over several frames.
	/// </summary>
	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIScrollView>(gameObject).panel;
		Transform panelTransform = panel.cachedTransform;
		Vector3 offset = panelTransform.InverseTransformPoint(target.position) - new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
		offset.z = 0f;
		panelTransform.localPosition = panelTransform.localPosition - offset;
		panel.clipRange = new Vector4(panel.clipRange.x + offset.x, panel.clipRange.y + offset.y, panel.clipRange.z, panel.clipRange.w);
	}
}

public static class NGUITools
{
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
