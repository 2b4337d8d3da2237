// Stand-in for the Unity engine: objects, components, behaviours and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            // Only truth tests see destruction. == is not overloaded, so a destroyed object still
            // compares unequal to null, unlike in Unity.
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Host.destroys.Add((obj, Time.time + t));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objects)
            {
                T found = go.activeSelf ? go.GetComponent<T>() : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.ToArray())
                Host.Attach(clone, c.Copy());
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            // The Transform is not put in components, so GetComponent<Transform>() gives null
            // here, unlike in Unity.
            transform = new Transform { gameObject = this, name = name };
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(go => go.activeSelf && go.tag == tag);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Host.Attach(this, new T());
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        /// <summary>
        /// An inactive object's behaviours wake on their first activation, as in Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (!value)
                Host.coroutines.RemoveAll(c => c.owner.gameObject == this);
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value && !b.awake)
                    Host.Wake(b);
                else if (b.enabled)
                    Host.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>
        /// Calls the method, private or not, on each behaviour; inactive objects get no messages.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeSelf)
                return;
            // A method that no behaviour has is skipped silently; with Unity's default options, a
            // message with no receiver logs an error.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                if (b)
                    Host.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (this is MonoBehaviour b && b.awake && gameObject.activeSelf)
                    Host.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Host.Call(this, methodName));
        }

        public void StopAllCoroutines()
        {
            Host.coroutines.RemoveAll(c => c.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal float resumeAt;
        internal bool endOfFrame;

        /// <summary>
        /// Runs to the next yield: null waits a frame, WaitForSeconds scaled time, WaitForEndOfFrame
        /// the end of the frame.
        /// </summary>
        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Host.coroutines.Remove(this);
                return;
            }
            resumeFrame = Host.frame + 1;
            resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            endOfFrame = routine.Current is WaitForEndOfFrame;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
