// Replaces NGUI's tweens (UITweener, TweenAlpha, TweenPosition, TweenScale): a small working replacement.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	// the finished callback that the scene sets
	public System.Action onFinished;

	private float factor = 0f;

	// while enabled, moves the value from `from` to `to`; at the end it disables itself
	void Update()
	{
		factor = duration > 0f ? Mathf.Clamp(factor + Time.deltaTime / duration, 0f, 1f) : 1f;
		Sample(factor);

		if (factor >= 1f)
		{
			enabled = false;

			if (onFinished != null)
				onFinished();
		}
	}

	public void PlayForward()
	{
		factor = 0f;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = 0f;
		Sample(factor);
	}

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		Color color = widget.color;
		color.a = Mathf.Lerp(from, to, factor);
		widget.color = color;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}
