// Stands in for Unity (UnityEngine.Time, Input and Screen): a plain stand-in for the engine, not the engine.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		// the touches of this frame, set by the host
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Screen
	{
		// the screen size, set by the host
		public static int width = 640;
		public static int height = 1136;
	}
}
