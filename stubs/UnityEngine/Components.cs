// Stand-in for the Unity 4 engine's components and assets, as far as src/ calls them. Nothing is drawn
// and no physics is simulated: state stays readable, and what a player sees or hears prints a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }

		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>A box: the object's position, sized by its localScale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>Made by the host, as Unity's physics would hand it to OnCollisionEnter.</summary>
	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;

		public Collision(Vector3 relativeVelocity, params Vector3[] points)
		{
			this.relativeVelocity = relativeVelocity;
			contacts = points.Select(point => new ContactPoint { point = point }).ToArray();
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip) { Engine.Print(("sound " + name + " " + (clip ? clip.name : "")).TrimEnd()); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		/// <summary>Host side: the clip started last, "" for the default one.</summary>
		public string lastPlayed;

		public void Play() { Play(""); }

		public void Play(string animation)
		{
			isPlaying = true;
			lastPlayed = animation;
			Engine.Print(("animation " + name + " " + animation).TrimEnd());
		}

		public void CrossFade(string animation) { Play(animation); }

		public void CrossFade(string animation, float fadeLength) { Play(animation); }
	}

	/// <summary>Looks along +z; a screen pixel is one unit of world x and y.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.scene.Select(gameObject => gameObject.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0f, 0f, 1f));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on the ray in front of its origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject gameObject in Engine.scene)
			{
				Collider collider = gameObject.GetComponent<Collider>();
				if (collider == null || !collider.enabled) continue;
				Vector3 center = gameObject.transform.position;
				Vector3 size = gameObject.transform.localScale;
				float distance = center.z - size.z / 2f - ray.origin.z;
				if (Math.Abs(ray.origin.x - center.x) <= size.x / 2f && Math.Abs(ray.origin.y - center.y) <= size.y / 2f
					&& center.z + size.z / 2f >= ray.origin.z && distance < nearest)
				{
					nearest = distance;
					hitInfo.transform = gameObject.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public class GUIStyle { }

	public static class GUI
	{
		/// <summary>Host side: the texts of the last OnGUI pass.</summary>
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }

		/// <summary>True when the mouse was pressed inside the rect in this frame.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Input.GetMouseButtonDown(0) && position.Contains(Input.guiMousePosition);
		}
	}
}
