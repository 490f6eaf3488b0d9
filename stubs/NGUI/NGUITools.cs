// Replaces NGUI's NGUITools: a small working replacement.
using UnityEngine;

public static class NGUITools
{
	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}
}
