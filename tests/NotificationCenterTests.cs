/*
 * Checks how the center treats listeners that a listener adds or removes while a post is running.
 */
using System.Collections.Generic;
using Xunit;

// The notification center that every script talks through.
public class NotificationCenterTests : GameTest
{
	private readonly List<string> heard = new List<string>();

	private void Second(Notification note)
	{
		heard.Add("second");
	}

	[Fact]
	public void ListenersMayChangeWhileAPostRunsAndGoByANewDelegate()
	{
		// Removing Second through a fresh method-group delegate still drops it within the same
		// post. A listener added during a post runs only from the next post, so the second post
		// hears one added listener, not two.
		NotificationCenter center = NotificationCenter.defaultCenter;
		center.addListener(note =>
		{
			heard.Add("first");
			center.removeListener(Second, NotificationType.OnCoinGet);
			center.addListener(added => heard.Add("added"), NotificationType.OnCoinGet);
		}, NotificationType.OnCoinGet);
		center.addListener(Second, NotificationType.OnCoinGet);
		center.addListener(note => heard.Add("third"), NotificationType.OnCoinGet);

		Post(new Notification(NotificationType.OnCoinGet));
		Assert.Equal(new[] { "first", "third" }, heard);
		Post(new Notification(NotificationType.OnCoinGet));
		Assert.Equal(new[] { "first", "third", "first", "third", "added" }, heard);
	}
}
