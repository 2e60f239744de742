// Stand-in for Unity's built-in components and assets (UnityEngine.Collider2D, BoxCollider2D,
// Renderer, SpriteRenderer, Sprite, ParticleSystem, AudioClip, Camera): data only, nothing is drawn
// or heard. Engine meets the box colliders.
namespace UnityEngine
{
	public class Collider2D : Component { }

	/// <summary>An axis-aligned box of this size round the object's position.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class ParticleSystem : Component { }

	public class AudioClip : Object { }

	/// <summary>An orthographic camera: orthographicSize is half the screen's height in world units.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				Camera[] cameras = FindObjectsOfType<Camera>();
				return cameras.Length > 0 ? cameras[0] : null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = orthographicSize / (0.5f * Screen.height);
			return transform.position + new Vector3((position.x - 0.5f * Screen.width) * unit, (position.y - 0.5f * Screen.height) * unit, position.z);
		}
	}
}
