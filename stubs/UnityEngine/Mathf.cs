// Stands in for Unity (UnityEngine.Mathf and Random): a plain stand-in for the engine, not the engine.
namespace UnityEngine
{
	public struct Mathf
	{
		internal const float Deg2Rad = (float)System.Math.PI / 180f;

		public static float Sin(float f)
		{
			return (float)System.Math.Sin(f);
		}

		public static float Lerp(float from, float to, float t)
		{
			return from + (to - from) * Clamp(t, 0f, 1f);
		}

		public static bool Approximately(float a, float b)
		{
			// Near zero, gaps under 1e-5 count as equal here. Unity's floor is far smaller, eight
			// times float epsilon.
			return System.Math.Abs(b - a) < System.Math.Max(1e-6f * System.Math.Max(System.Math.Abs(a), System.Math.Abs(b)), 1e-5f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static float value
		{
			get { return (float)random.NextDouble(); }
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// max is left out
		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}
	}
}
