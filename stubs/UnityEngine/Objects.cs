// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform,
// Renderer, Camera): not the engine, only what the game's scripts call. Nothing is drawn; objects
// live in the current scene that Engine runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Instantiating a Component throws InvalidCastException in this stub, unlike Unity,
            // which clones the component's whole object and returns the copied component.
            return ((GameObject) original).Clone(position, rotation);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null))
            {
                Engine.destroyQueue.Add(obj);
            }
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            var aNull = ReferenceEquals(a, null) || a.destroyed;
            var bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>A copy for an instantiated object: public fields are copied, as Unity serializes them.</summary>
        internal virtual Component CloneFor()
        {
            var copy = (Component) Activator.CreateInstance(GetType());
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                // Only public fields are copied in this stub. Private fields marked SerializeField
                // are left at their defaults, unlike Unity.
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(copy, field.GetValue(this));
                }
            }
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>The Resources path of the prefab this object came from.</summary>
        internal string prefab;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Transform is not a component in this stub, so GetComponent&lt;Transform&gt;() gives
        /// null, unlike Unity.
        /// </summary>
        public Transform transform { get; } = new Transform();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            Engine.Awaken(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, prefab = prefab };
            copy.transform.position = position;
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = rotation.eulerAngles;
            foreach (var component in components)
            {
                copy.Attach(component.CloneFor());
            }
            foreach (var component in copy.components.ToList())
            {
                Engine.Awaken(component);
            }
            return copy;
        }
    }

    public class Transform
    {
        internal Vector3 eulerAngles;

        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// The parent is only stored in this stub. Position stays in world space and does not
        /// follow the parent as it does in Unity.
        /// </summary>
        public Transform parent { get; set; }

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    /// <summary>A blank placeholder sprite: only its size.</summary>
    public class Renderer : Component
    {
        internal Vector3 spriteSize;

        public Bounds bounds
        {
            get
            {
                var scale = transform.localScale;
                return new Bounds(new Vector3(spriteSize.x * Math.Abs(scale.x), spriteSize.y * Math.Abs(scale.y)));
            }
        }

        internal override Component CloneFor() => new Renderer { spriteSize = spriteSize };
    }

    public struct Bounds
    {
        internal Bounds(Vector3 size)
        {
            this.size = size;
        }

        public Vector3 size { get; }
    }

    /// <summary>An orthographic camera at the origin looking at the z = 0 plane.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public float aspect => (float) Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var x = (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect;
            var y = (position.y / Screen.height * 2f - 1f) * orthographicSize;
            return new Vector3(x, y);
        }

        internal Vector3 WorldToScreenPoint(float x, float y)
        {
            return new Vector3((x / (orthographicSize * aspect) + 1f) / 2f * Screen.width, (y / orthographicSize + 1f) / 2f * Screen.height);
        }
    }
}
