// Stand-in for the Unity engine's object model and player loop: objects, game objects, components,
// transforms, and the frame loop that runs Awake, Start and Update and loads scenes at the end of a
// frame. The host builds each scene through Engine.BuildScene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		public string name;
		internal bool m_bDestroyed;

		static bool IsNull(Object obj) { return (object)obj == null || obj.m_bDestroyed; }
		public static implicit operator bool(Object obj) { return !IsNull(obj); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy's components are shallow member-wise clones whose references still point
			// into the original, and none of them gets Awake, whereas Unity remaps references
			// inside the copied hierarchy and calls Awake on an active clone.
			GameObject obj = Engine.Copy((GameObject)original, null);
			obj.name += "(Clone)";
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			return obj;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject obj in Engine.m_lstObjects)
				if (obj.activeInHierarchy && obj.GetComponent(type) != null)
					return obj.GetComponent(type);
			return null;
		}

		/// <summary>
		/// Destroy removes the object at once, where Unity waits until the end of the frame, and
		/// the cast means only a game object can be passed, where Unity also destroys a lone
		/// component.
		/// </summary>
		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate(Object obj) { Engine.Remove((GameObject)obj); }

		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).m_bKeep = true; }
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> m_lstComponents = new List<Component>();
		internal bool m_bActive = true;
		internal bool m_bKeep;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.m_gameObject = this;
			Engine.m_lstObjects.Add(this);
		}

		public bool activeSelf { get { return m_bActive; } }
		public bool activeInHierarchy { get { return m_bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here, with no OnEnable or OnDisable call, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { m_bActive = value; }

		public static GameObject Find(string name)
		{
			return Engine.m_lstObjects.Find(obj => obj.name == name && obj.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.m_gameObject = this;
			m_lstComponents.Add(component);
			// Awake runs here even on an inactive object, where Unity waits until the object is
			// active.
			Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return m_lstComponents.Find(type.IsInstanceOfType); }
		public Component[] GetComponents() { return m_lstComponents.ToArray(); }

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T>() != null)
					return t.gameObject.GetComponent<T>();
			return null;
		}

		/// <summary>
		/// In hierarchy order: this object's components, then each child's in turn, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> lst = new List<T>();
			foreach (Component component in m_lstComponents)
				if (component is T)
					lst.Add((T)component);
			foreach (Transform child in transform.m_lstChildren)
				lst.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return lst.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() where T : Component { return m_gameObject.GetComponentInParent<T>(); }

		internal Component Clone(GameObject obj)
		{
			Component component = (Component)MemberwiseClone();
			component.m_gameObject = obj;
			return component;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool m_bStarted;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform m_parent;
		internal List<Transform> m_lstChildren = new List<Transform>();

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (m_parent != null)
					m_parent.m_lstChildren.Remove(this);
				m_parent = value;
				if (value != null)
					value.m_lstChildren.Add(this);
			}
		}

		public int childCount { get { return m_lstChildren.Count; } }
		public Transform GetChild(int index) { return m_lstChildren[index]; }
		public void DetachChildren() { foreach (Transform child in m_lstChildren.ToArray()) child.parent = null; }

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		/// <summary>
		/// Turns about the object's own axes.
		/// </summary>
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
	}

	/// <summary>
	/// The player loop: one Frame call is one frame of the game.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> m_lstObjects = new List<GameObject>();
		public static Action<string> BuildScene;
		public static string m_strScene;
		public static bool m_bQuit;
		internal static string m_strLoad;

		public static void Frame(float fFrameTime)
		{
			Time.deltaTime = fFrameTime * Time.timeScale;
			List<Behaviour> lst = new List<Behaviour>();
			foreach (GameObject obj in m_lstObjects)
				foreach (Component component in obj.m_lstComponents)
					if (component is Behaviour)
						lst.Add((Behaviour)component);

			// Start runs once, before a behaviour's first Update, while it is active and enabled.
			foreach (Behaviour behaviour in lst)
				if (Runs(behaviour) && !behaviour.m_bStarted)
				{
					behaviour.m_bStarted = true;
					Call(behaviour, "Start");
				}
			foreach (Behaviour behaviour in lst)
				if (Runs(behaviour) && behaviour.m_bStarted)
					Call(behaviour, "Update");

			Input.m_setDown.Clear();
			if (m_strLoad != null)
				LoadScene(m_strLoad);
		}

		static bool Runs(Behaviour behaviour) { return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy; }

		/// <summary>
		/// Destroys every object that was not kept with DontDestroyOnLoad, then builds the scene.
		/// </summary>
		public static void LoadScene(string strName)
		{
			m_strLoad = null;
			foreach (GameObject obj in m_lstObjects.ToArray())
				if (obj.transform.parent == null && !obj.m_bKeep)
					Remove(obj);
			m_strScene = strName;
			BuildScene(strName);
		}

		/// <summary>
		/// Destroys every object, kept ones too, and puts the engine's state back as at its start.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject obj in m_lstObjects.ToArray())
				Remove(obj);
			m_strLoad = null;
			m_bQuit = false;
			Time.timeScale = 1.0f;
			Screen.width = 1920;
			Screen.height = 1080;
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			Input.m_dicAxis.Clear();
			Input.m_setHeld.Clear();
		}

		internal static void Call(Component component, string strMethod)
		{
			MethodInfo method = component.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (method != null)
					method.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				// As the engine does, an exception in one script is logged and the frame goes on.
				Console.Error.WriteLine(component.GetType().Name + "." + strMethod + ": " + e.InnerException);
			}
		}

		internal static void Remove(GameObject obj)
		{
			foreach (Transform child in obj.transform.m_lstChildren.ToArray())
				Remove(child.gameObject);
			obj.transform.parent = null;
			m_lstObjects.Remove(obj);
			obj.m_bDestroyed = true;
			foreach (Component component in obj.m_lstComponents)
				component.m_bDestroyed = true;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject obj = new GameObject(original.name);
			obj.m_bActive = original.m_bActive;
			obj.transform.parent = parent;
			obj.transform.position = original.transform.position;
			obj.transform.rotation = original.transform.rotation;
			obj.transform.localScale = original.transform.localScale;
			foreach (Component component in original.m_lstComponents)
				obj.m_lstComponents.Add(component.Clone(obj));
			foreach (Transform child in original.transform.m_lstChildren)
				Copy(child.gameObject, obj.transform);
			return obj;
		}

		/// <summary>
		/// Takes an object and its children out of the scene, as an asset that only Instantiate copies.
		/// </summary>
		internal static void Unlist(GameObject obj)
		{
			m_lstObjects.Remove(obj);
			foreach (Transform child in obj.transform.m_lstChildren)
				Unlist(child.gameObject);
		}
	}
}
