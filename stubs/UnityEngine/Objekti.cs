// Plain stand-in for the Unity engine, written from what this game calls: objects, components,
// transforms and coroutines. No rendering.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool unisten;

        // False for null and for an object destroyed by a scene unload.
        public static implicit operator bool(Object o) => o is not null && !o.unisten;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool aktivan = true, probudjen;
        internal readonly List<Component> komponente = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Motor.objekti.Add(this);
        }

        public bool activeSelf => aktivan;
        public bool activeInHierarchy => aktivan && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool aktivno)
        {
            bool bilo = activeInHierarchy;
            aktivan = aktivno;
            if (!bilo && activeInHierarchy && !Motor.gradi) Motor.Probudi(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component k in komponente) if (k is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T k = new T { gameObject = this };
            komponente.Add(k);
            return k;
        }

        public bool CompareTag(string t) => tag == t;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool pokrenut;
        public Coroutine StartCoroutine(IEnumerator rutina) => Motor.Pokreni(this, rutina, null);
        public Coroutine StartCoroutine(string ime) => Motor.Pokreni(this, (IEnumerator)Motor.Pozovi(this, ime), ime);
        public void StopCoroutine(string ime) => Motor.Zaustavi(this, ime);
    }

    public sealed class Coroutine
    {
        internal IEnumerator rutina;
        internal MonoBehaviour vlasnik;
        internal string ime;
        internal object ceka;
        internal int kadar;
        internal bool gotova;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float kraj;
        /// <summary>
        /// This stub fixes the end time when the object is built, so a reused instance never waits
        /// again. Unity counts the seconds from each yield.
        /// </summary>
        public WaitForSeconds(float sekunde) { kraj = Time.time + sekunde; }
    }

    public class Transform : Component
    {
        Transform roditelj;
        internal readonly List<Transform> deca = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            // Only parent positions are added here. Unity also applies the parents' rotation and
            // scale.
            get => roditelj == null ? localPosition : roditelj.position + localPosition;
            set => localPosition = roditelj == null ? value : value - roditelj.position;
        }

        public Transform parent => roditelj;

        // Keeps the local position.
        public void SetParent(Transform novi)
        {
            // Unity's SetParent(parent) keeps the world position by default.
            roditelj?.deca.Remove(this);
            roditelj = novi;
            novi?.deca.Add(this);
        }

        // Direct children by name, inactive ones too.
        public Transform Find(string ime) => deca.Find(d => d.gameObject.name == ime);
        public Transform GetChild(int indeks) => deca[indeks];
        public int childCount => deca.Count;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute { }
}
