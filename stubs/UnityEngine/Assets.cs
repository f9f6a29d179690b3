// Stand-in for the Unity engine's assets and built-in components (UnityEngine): materials,
// textures, meshes, renderers, physics bodies, colliders, audio and cameras. Nothing is drawn or
// played: they hold the values that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object { }
	public class Flare : Object { }
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, even one that does not exist; Unity's
		/// Shader.Find returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
	}
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
	}
	public class AudioClip : Object
	{
		public float length;
	}

	public class MeshFilter : Component { public Mesh mesh; }
	public class Renderer : Behaviour { public Material material; }
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones;
	}
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public class Rigidbody : Component
	{
		public float mass = 1;
		public RigidbodyConstraints constraints;
	}
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// In this stub isPlaying stays true once Play runs, while Unity's turns false when the
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}
	public class AudioListener : Behaviour { }
	public class Camera : Behaviour { }
	public class GUILayer : Behaviour { }
	public class GUITexture : Behaviour { public Color color = Color.white; }
	public class TextMesh : Component { public string text = ""; }
}
