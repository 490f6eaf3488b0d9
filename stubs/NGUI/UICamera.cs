// Replaces NGUI's UICamera: the touch under way and the generic event handler; the host's click.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		// the object under the touch
		public GameObject current;
	}

	public static MouseOrTouch currentTouch;

	// an object that also gets every event
	public static GameObject genericEventHandler;

	// The host's click on go: an inactive object, or one whose collider is off, isn't hit.
	// The object under the touch gets OnClick, and the generic handler too, as NGUI's Notify does.
	public static void Click(GameObject go)
	{
		Collider hit = go != null ? go.GetComponent<Collider>() : null;
		if (go != null && (!go.activeInHierarchy || (hit != null && !hit.enabled)))
			go = null;

		currentTouch = new MouseOrTouch();
		currentTouch.current = go;

		if (go != null)
			go.SendMessage("OnClick");

		if (genericEventHandler != null && genericEventHandler != go)
			genericEventHandler.SendMessage("OnClick");
	}
}
