// Replaces Android Native's SA_Singleton: one instance a type.
public class SA_Singleton<T> where T : class, new()
{
	private static T single;

	public static T instance
	{
		get
		{
			if (single == null)
				single = new T();
			return single;
		}
	}
}
