/*
 * Keeps an NGUI scroll view centred on whichever child button UICamera has selected. Recenter runs
 * when the object is enabled or selected, or when a drag of the view or its scroll bars finishes.
 * It finds the parent scroll view once, hooks its drag callbacks, stops momentum and hands the
 * selected button to a UICenterOnChild on the same object.
 */
using UnityEngine;
public class UICenterOnSelected : MonoBehaviour
{
	public SpringPanel.OnFinished onFinished;
	private UIScrollView mDrag;
	private GameObject mCenteredObject;
	public float springStrength = 8f;
	public GameObject centeredObject
	{
		get
		{
			return this.mCenteredObject;
		}
	}
	private void OnSelect()
	{
		this.Recenter();
	}
	private void OnEnable()
	{
		this.Recenter();
	}
	private void OnDragFinished()
	{
		if (base.enabled)
		{
			this.Recenter();
		}
	}
	public void Recenter()
	{
		if (this.mDrag == null)
		{
			this.mDrag = NGUITools.FindInParents<UIScrollView>(base.gameObject);
			if (this.mDrag == null)
			{
				// With no scroll view above it, the component disables itself, which also stops
				// the OnDragFinished path.
				base.enabled = false;
				return;
			}
			// These assignments replace any existing onDragFinished handlers rather than adding to
			// them.
			this.mDrag.onDragFinished = this.OnDragFinished;
			if (this.mDrag.horizontalScrollBar != null)
			{
				this.mDrag.horizontalScrollBar.onDragFinished = this.OnDragFinished;
			}
			if (this.mDrag.verticalScrollBar != null)
			{
				this.mDrag.verticalScrollBar.onDragFinished = this.OnDragFinished;
			}
		}
		if (this.mDrag.panel == null)
		{
			return;
		}
		Vector4 clipRange = this.mDrag.panel.clipRange;
		Transform cachedTransform = this.mDrag.panel.cachedTransform;
		Vector3 localPosition = cachedTransform.localPosition;
		localPosition.x += clipRange.x;
		localPosition.y += clipRange.y;
		localPosition = cachedTransform.parent.TransformPoint(localPosition);
		// Clearing momentum keeps leftover drag motion from moving the view after centring.
		this.mDrag.currentMomentum = Vector3.zero;
		Transform selected = null;
		UIButtonKeys[] buttons = base.transform.GetComponentsInChildren<UIButtonKeys>();
		for (int i = 0; i < buttons.Length; i++)
		{
			UIButtonKeys button = buttons[i];
			if (button.gameObject == UICamera.selectedObject)
			{
				selected = button.transform;
				break;
			}
		}
		if (selected != null)
		{
			base.GetComponent<UICenterOnChild>().CenterOn(selected);
			this.mCenteredObject = selected.gameObject;
		}
		else
		{
			// centeredObject becomes null when no child button is selected.
			this.mCenteredObject = null;
		}
	}
}
