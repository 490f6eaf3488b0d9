using UnityEngine;

/// <summary>
/// SceneFade.
/// A full-screen black widget whose alpha fades the scene in and out.
/// Once it has faded out, it posts OnFadeOutDone so that the next scene can be loaded.
/// </summary>
public class SceneFade : MonoBehaviour
{
	public float FadeTime = 0.5f;

	private UIWidget fade;
	private float fromAlpha = 0f;
	private float toAlpha = 0f;
	private float duration = 0f;
	private float elapsedTime = 0f;
	private bool fading = false;

	void Awake()
	{
		fade = GetComponent<UIWidget>();
	}

	void Update()
	{
		if (!fading)
			return;

		elapsedTime += Time.deltaTime;
		float t = duration > 0f ? elapsedTime / duration : 1f;
		SetAlpha(Mathf.Lerp(fromAlpha, toAlpha, t));

		if (t >= 1f)
		{
			fading = false;

			if (toAlpha > 0f)
				NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnFadeOutDone));
		}
	}

	// from black to clear
	public void FadeIn(float time)
	{
		StartFade(1f, 0f, time);
	}

	// from clear to black
	public void FadeOut(float time)
	{
		StartFade(0f, 1f, time);
	}

	public void FadeOut()
	{
		FadeOut(FadeTime);
	}

	// clear at once
	public void HideFade()
	{
		fading = false;
		SetAlpha(0f);
	}

	private void StartFade(float from, float to, float time)
	{
		fromAlpha = from;
		toAlpha = to;
		duration = time;
		elapsedTime = 0f;
		fading = true;
		SetAlpha(from);
	}

	private void SetAlpha(float alpha)
	{
		Color color = fade.color;
		color.a = alpha;
		fade.color = color;
	}
}
