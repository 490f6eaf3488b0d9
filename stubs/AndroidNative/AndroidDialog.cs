// Replaces Android Native's native yes/no dialog: it keeps the dialog last shown, which the host answers as a player would.
public enum AndroidDialogResult
{
	YES,
	NO,
}

public class AndroidDialog
{
	// the dialog last shown
	public static AndroidDialog shown;

	public string title;
	public string message;
	public System.Action<AndroidDialogResult> OnComplete;

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		shown = new AndroidDialog();
		shown.title = title;
		shown.message = message;
		return shown;
	}

	// the player answers
	public void Answer(AndroidDialogResult result)
	{
		if (OnComplete != null)
			OnComplete(result);
	}
}
