// Stands in for Unity (UnityEngine's audio, particle, mesh, physics and texture types): a plain stand-in, no sound, rendering or physics.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class ParticleSystemRenderer : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		private Vector3[] meshVertices = new Vector3[0];

		// a copy, as in Unity
		public Vector3[] vertices
		{
			get { return (Vector3[])meshVertices.Clone(); }
			set { meshVertices = (Vector3[])value.Clone(); }
		}
	}

	// no physics: it keeps only what it is told
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity;

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
