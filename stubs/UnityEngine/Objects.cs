// Stand-in for the Unity engine's objects (Object, GameObject, components, assets): only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>Scenes built here are never unloaded, so every object already survives a load.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static void DestroyImmediate(Object obj)
        {
            EngineLoop.Destroy(obj);
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
        }

        public Transform transform { get; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        /// <summary>Awake and OnEnable run at once on an active object, else when it is activated.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // The GameObject's name is copied when the component is made, as it is for the
            // transform above, so a later rename of the object leaves its components' names
            // unchanged, unlike Unity, where a component's name is always that of its GameObject.
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            EngineLoop.Register(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var component in components.ToArray())
            {
                if (value) EngineLoop.Enable(component);
                else EngineLoop.Send(component, "OnDisable");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.Run(routine, this);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T { name = typeof(T).Name };
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>The sound device: it says on the console which clip it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public void Play()
        {
            Console.WriteLine("[sound] " + gameObject.name + " plays " + clip?.name + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("[sound] " + gameObject.name + " plays " + oneShot?.name);
        }
    }

    /// <summary>The box a mesh fills in the world; nothing is drawn.</summary>
    public class Renderer : Component
    {
        public Bounds bounds { get; set; }
    }

    /// <summary>An orthographic camera looking along +z from its position.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        /// <summary>
        /// Width and height are plain settable values that default to 1920 by 1080, unlike Unity,
        /// where they are read-only and follow the screen or render target.
        /// </summary>
        public int pixelWidth { get; set; } = 1920;

        public int pixelHeight { get; set; } = 1080;

        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var center = transform.position;
            float x = center.x + (pos.x / pixelWidth * 2 - 1) * orthographicSize * aspect;
            float y = center.y + (pos.y / pixelHeight * 2 - 1) * orthographicSize;
            return new Ray(new Vector3(x, y, center.z + nearClipPlane), Vector3.forward);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
