// Stand-in for the Unity engine: objects, components and scripts, called members only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects can be copied here; Unity's Instantiate also clones components.
            return (T)(Object)(original as GameObject).Copy();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return active; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Awake(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Awake(this);
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.active && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.active && o.tag == tag).ToArray();
        }

        internal GameObject Copy()
        {
            // The copy keeps the original's parent here, while Unity's Instantiate without a
            // parent argument makes a root object; Unity also copies children, which are not
            // tracked here.
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = components.ConvertAll(c => c.CopyFor(copy));
            Engine.objects.Add(copy);
            Engine.Awake(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyFor(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            return component;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<KeyValuePair<double, string>> invokes = new List<KeyValuePair<double, string>>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<double, string>(Time.time + time, methodName));
        }

        internal override Component CopyFor(GameObject copy)
        {
            MonoBehaviour script = (MonoBehaviour)base.CopyFor(copy);
            script.awoken = script.started = false;
            script.invokes = new List<KeyValuePair<double, string>>();
            return script;
        }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        public Transform parent;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Adds the parent's position only, ignoring parent rotation and scale, which Unity
            // applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void Translate(float x, float y, float z)
        {
            // Moves along world axes here; Unity's Translate defaults to the object's own axes.
            position = position + new Vector3(x, y, z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        /// <summary>
        /// Ignores the delay and plays nothing; it only sets isPlaying.
        /// </summary>
        public void PlayDelayed(float delay) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;

        public void Play() { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
