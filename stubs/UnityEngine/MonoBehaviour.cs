// Stands in for Unity (UnityEngine.MonoBehaviour): a plain stand-in for the engine, not the engine.
namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, Time.time + time);
		}
	}
}
