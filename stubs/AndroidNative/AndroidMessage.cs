// Replaces Android Native's native message box: it keeps the message last shown, which the host closes as a player would.
using UnionAssets.FLE;

public class AndroidMessage : EventDispatcher
{
	// the message last shown
	public static AndroidMessage shown;

	public string title;
	public string message;

	public static AndroidMessage Create(string title, string message)
	{
		shown = new AndroidMessage();
		shown.title = title;
		shown.message = message;
		return shown;
	}

	// the player closes the message
	public void Close()
	{
		dispatch(CEvent.COMPLETE);
	}
}
