// Plain stand-in for the in-game web view plugin: no page is shown; it keeps the URL, margins and visibility for the host.
using System.Collections.Generic;

public class WebMediatorMessage
{
	public string path;
	public WebMediatorMessage(string path) { this.path = path; }
}

public static class WebMediator
{
	static bool visible;
	static readonly Queue<WebMediatorMessage> messages = new Queue<WebMediatorMessage>();

	public static bool Installed { get; private set; }
	public static string Url { get; private set; }
	public static int Left { get; private set; }
	public static int Top { get; private set; }
	public static int Right { get; private set; }
	public static int Bottom { get; private set; }

	public static void Install() { Installed = true; }
	public static bool IsVisible() { return visible; }
	public static void Show() { visible = true; }
	public static void Hide() { visible = false; }
	public static void LoadUrl(string url) { Url = url; }
	public static void SetMargin(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	public static WebMediatorMessage PollMessage() { return messages.Count > 0 ? messages.Dequeue() : null; }

	// Host side: the page sent a message (a "unity:" link) with this path.
	public static void Post(string path) { messages.Enqueue(new WebMediatorMessage(path)); }
}
