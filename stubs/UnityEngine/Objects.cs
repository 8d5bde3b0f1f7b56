// A stand-in for the Unity engine: objects, components and assets, as plain as the scripts need them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// An array of exactly that element type, as Unity returns, so "as AudioSource[]" works.
		public static Object[] FindObjectsOfType(Type type)
		{
			// Components on inactive objects are found too, unlike Unity, which skips them.
			List<Component> found = new List<Component>();
			foreach (GameObject gameObject in Engine.objects)
				foreach (Component component in gameObject.components)
					if (type.IsInstanceOfType(component))
						found.Add(component);
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				array.SetValue(found[i], i);
			return (Object[])array;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine up to its first yield; nothing here resumes it.
		public void StartCoroutine(IEnumerator routine)
		{
			routine.MoveNext();
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

		// Degrees about the transform's own axes: z first, then x, then y, as Unity turns them.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			float radians = (float)Math.PI / 180f;
			rotation = rotation * System.Numerics.Quaternion.CreateFromYawPitchRoll(yAngle * radians, xAngle * radians, zAngle * radians);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(direction.x, direction.y, direction.z), rotation);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	// The ground is the plane y = 0.
	public class CharacterController : Component
	{
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0;
			if (isGrounded)
				position.y = 0;
			transform.position = position;
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			// Here the volume is ignored and the clip's name is printed, where Unity plays the
			// clip.
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class Animation : Behaviour
	{
		public void CrossFade(string animation, float fadeLength)
		{
			Console.WriteLine("animation " + animation);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name;
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// Here the seconds are ignored, where Unity makes a coroutine wait that long.
		/// </summary>
		public WaitForSeconds(float seconds)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
