// Replaces NGUI's panel and buttons (UIPanel, UIButtonColor, UIButton): a small working replacement.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}
}

public class UIButton : UIButtonColor
{
	// the state the button shows
	public State state = State.Normal;

	// what the scene has the button call when clicked
	public System.Action onClick;

	public void SetState(State state, bool immediate)
	{
		this.state = state;
	}

	void OnClick()
	{
		if (onClick != null)
			onClick();
	}
}
