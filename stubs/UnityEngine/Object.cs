// Stands in for Unity (UnityEngine.Object): a plain stand-in for the engine, not the engine.
namespace UnityEngine
{
	public class Object
	{
		private string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate(Object original)
		{
			Mesh mesh = original as Mesh;

			if (mesh != null)
			{
				// a mesh is cloned with its own vertices
				Mesh copy = new Mesh();
				copy.name = mesh.name;
				copy.vertices = mesh.vertices;
				return copy;
			}

			Transform source = ((GameObject)original).transform;
			return Engine.Instantiate((GameObject)original, source.position, source.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy((GameObject)obj);
		}
	}
}
