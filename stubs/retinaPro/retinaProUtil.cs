// Replaces retinaPro's retinaProUtil: a small working replacement.
using UnityEngine;

public class retinaProUtil
{
	public static readonly retinaProUtil sharedInstance = new retinaProUtil();

	public void refreshAllWidgetsPixelPerfect(GameObject go)
	{
		foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>())
			widget.MakePixelPerfect();
	}
}
