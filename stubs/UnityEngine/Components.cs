// Stand-in for the Unity engine (host program): audio, animation, sprites, camera, 2D bodies,
// colliders and the Physics2D queries, with only the members that src/ calls. No renderer, no audio
// output and no physics simulation. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		// HOST: a clip of that many samples at that frequency.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		double playedAt;

		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;

		public bool isPlaying
		{
			get { return clip != null && playedAt >= 0 && (loop || Engine.now < playedAt + clip.length); }
		}

		public AudioSource()
		{
			playedAt = -1;
		}

		public void Play()
		{
			playedAt = Engine.now;
		}

		// HOST: no sound here, so the one-shots started are counted.
		public int oneShots;

		public void PlayOneShot(AudioClip clip)
		{
			oneShots++;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }

		public void SetFloat(string name, float value) { parameters[name] = value; }

		public bool GetBool(string name)
		{
			object value;
			return parameters.TryGetValue(name, out value) && (bool)value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			// This stub always reports a state length of 0, whereas Unity gives the length of the
			// state that is playing, so any wait built from that length ends at once.
			return new AnimatorStateInfo();
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool freezeRotation;
		public bool isKinematic;
		public float gravityScale = 1;

		// A force in newtons on a body of mass 1, over one fixed step.
		public void AddForce(Vector2 force)
		{
			velocity += force * Time.fixedDeltaTime;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collider : Component
	{
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	// Each enabled collider on an active object is a box centred on its transform's world position,
	// as wide and high as the absolute world scale.
	public static class Physics2D
	{
		public static bool queriesStartInColliders = true;

		static IEnumerable<Collider2D> Colliders(int layerMask, Vector2 start)
		{
			foreach (GameObject o in Engine.objects.ToArray())
				if (o.Alive && o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
					foreach (Component c in o.components)
						if (c is Collider2D && ((Collider2D)c).enabled && (queriesStartInColliders || !Contains((Collider2D)c, start)))
							yield return (Collider2D)c;
		}

		static void Box(Collider2D c, out Vector2 min, out Vector2 max)
		{
			Vector2 centre = c.transform.position;
			Vector3 scale = c.transform.lossyScale;
			Vector2 half = new Vector2(Math.Abs(scale.x), Math.Abs(scale.y)) / 2;
			min = centre - half;
			max = centre + half;
		}

		static bool Contains(Collider2D c, Vector2 point)
		{
			Vector2 min, max;
			Box(c, out min, out max);
			return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in Colliders(layerMask, point))
			{
				Vector2 min, max;
				Box(c, out min, out max);
				Vector2 nearest = new Vector2(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y));
				if ((nearest - point).magnitude <= radius)
					return c;
			}
			return null;
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D c in Colliders(layerMask, start))
			{
				Vector2 min, max;
				Box(c, out min, out max);
				float enter = 0, exit = 1;
				if (Slab(start.x, end.x - start.x, min.x, max.x, ref enter, ref exit)
					&& Slab(start.y, end.y - start.y, min.y, max.y, ref enter, ref exit) && enter < nearest)
				{
					nearest = enter;
					hit.collider = c;
				}
			}
			return hit;
		}

		static bool Slab(float from, float delta, float min, float max, ref float enter, ref float exit)
		{
			if (delta == 0)
				return from >= min && from <= max;
			float t1 = (min - from) / delta, t2 = (max - from) / delta;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			direction.Normalize();
			return Linecast(origin, origin + direction * distance, layerMask);
		}
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		/// <summary>
		/// This stub draws nothing and ignores all three arguments, whereas Unity draws the text in
		/// that rectangle.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color;
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public Image image { get { return GetComponent<Image>(); } }
	}
}
