// Stand-in for the EZ GUI sprite and control plug-in: the controls. A panel keeps whether it was
// brought in or dismissed, a scroll list its items and scroll position, a slider its value, a text
// field its content and commit delegate. A button is touched by the host, which delivers the tap
// as a message to the button's object. Nothing is drawn and nothing moves.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	bool shown;

	/// Shows the panel, making its object active first if it was not.
	public void BringIn()
	{
		if (!gameObject.activeSelf) gameObject.SetActive(true);
		shown = true;
	}

	public void Dismiss() { shown = false; }

	public bool IsShown { get { return shown; } }
}

public class UIScrollList : MonoBehaviour
{
	readonly List<GameObject> items = new List<GameObject>();
	float scrollPosition;

	/// Takes the item into the list: it becomes a child of the list's object, after the others.
	public void AddItem(GameObject item)
	{
		item.transform.parent = transform;
		items.Add(item);
	}

	public void ClearList(bool destroy)
	{
		foreach (GameObject item in items)
		{
			if (destroy) Destroy(item);
			else item.transform.parent = null;
		}
		items.Clear();
		scrollPosition = 0f;
	}

	/// From 0 (the first item in view) to 1 (the last); the items are taken as of equal size, one
	/// filling the view.
	public float ScrollPosition
	{
		get { return scrollPosition; }
		set { scrollPosition = Mathf.Clamp01(value); }
	}

	/// Scrolls so that the item is in view, at once (the plug-in glides there in scrollTime).
	public void ScrollToItem(int index, float scrollTime)
	{
		if (index < 0 || index >= items.Count) return;
		ScrollPosition = items.Count > 1 ? (float)index / (items.Count - 1) : 0f;
	}

	public int Count { get { return items.Count; } }
}

public class UIButton : MonoBehaviour
{
	void Awake()
	{
		// The plug-in gives a control without a collider a box collider, which takes the touches.
		if (GetComponent<Collider>() == null) gameObject.AddComponent<BoxCollider>();
	}
}

public class UISlider : MonoBehaviour
{
	float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}

public interface IKeyFocusable
{
	string Content { get; }
}

public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);

public class UITextField : MonoBehaviour, IKeyFocusable
{
	string text = "";
	EZKeyboardCommitDelegate commitDelegate;

	/// What was typed into the field.
	public string Text { get { return text; } set { text = value; } }
	public string Content { get { return text; } }

	public void SetCommitDelegate(EZKeyboardCommitDelegate del) { commitDelegate = del; }

	/// The phone's keyboard is done: the field hands itself to its commit delegate.
	public void Commit()
	{
		if (commitDelegate != null) commitDelegate(this);
	}
}
