// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call, run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static long proximoId;
        [NonSerialized] internal readonly long id = ++proximoId;
        [NonSerialized] internal bool destruido;
        [NonSerialized] string nome;

        public virtual string name { get { return nome; } set { nome = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido;
            bool bNulo = b is null || b.destruido;
            if (aNulo || bNulo) return aNulo && bNulo;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destruido; }

        public override bool Equals(object o) { return o is Object outro ? this == outro : o == null && destruido; }

        public override int GetHashCode() { return id.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Clonar(original, null, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clonar(original, position, rotation);
        }

        /// <summary>
        /// Nothing here sends OnDisable or OnDestroy when the object goes at the end of the frame,
        /// unlike Unity, which calls both on a destroyed script.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destruir(obj); }

        public static void DestroyObject(Object obj) { Engine.Destruir(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (!(go is null)) go.transform.Raiz.gameObject.mantido = true;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> componentes = new List<Component>();
        [NonSerialized] internal Transform t;
        [NonSerialized] internal bool ativo = true;
        [NonSerialized] internal bool prefab;
        [NonSerialized] internal bool mantido;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            t.go = this;
            componentes.Add(t);
            Engine.Registrar(this);
            foreach (Type tipo in components)
            {
                if (!typeof(Transform).IsAssignableFrom(tipo)) AddComponent(tipo);
            }
        }

        public Transform transform { get { return t; } }
        public bool activeInHierarchy { get { return ativo && (t.pai is null || t.pai.go.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (ativo == value) return;
            bool antes = activeInHierarchy;
            ativo = value;
            // Deactivating sends nothing, since only the change to active reaches the engine,
            // while Unity calls OnDisable on each enabled script of an object that goes inactive.
            if (!antes && activeInHierarchy) Engine.Ativou(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type tipo)
        {
            Component c = AdicionarSemMensagem(tipo);
            Engine.Adicionou(c);
            return c;
        }

        internal Component AdicionarSemMensagem(Type tipo)
        {
            // UI parts live on a RectTransform, as in Unity.
            if (typeof(UI.Graphic).IsAssignableFrom(tipo) && !(t is RectTransform)) TrocarPorRectTransform();
            Component c = (Component)Activator.CreateInstance(tipo, true);
            c.go = this;
            componentes.Add(c);
            return c;
        }

        void TrocarPorRectTransform()
        {
            RectTransform r = new RectTransform { go = this, localPosition = t.localPosition, rotation = t.rotation, localScale = t.localScale, pai = t.pai, filhos = t.filhos };
            if (!(t.pai is null)) t.pai.filhos[t.pai.filhos.IndexOf(t)] = r;
            foreach (Transform f in r.filhos) f.pai = r;
            componentes[componentes.IndexOf(t)] = r;
            t = r;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type tipo)
        {
            foreach (Component c in componentes)
            {
                if (tipo.IsInstanceOfType(c) && !c.destruido) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> lista = new List<T>();
            foreach (Component c in componentes)
            {
                if (c is T tc && !c.destruido) lista.Add(tc);
            }
            return lista.ToArray();
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objetos)
            {
                if (!go.destruido && go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.objetos)
            {
                if (!go.destruido && go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objetos.FindAll(go => !go.destruido && go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        [NonSerialized] internal bool acordado;
        [NonSerialized] internal bool iniciado;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform p = transform; !(p is null); p = p.pai)
            {
                T achado = p.go.GetComponent<T>();
                if (achado != null) return achado;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so changing it sends no OnEnable or OnDisable, whereas setting
        /// Unity's enabled property calls them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.IniciarCorrotina(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.IniciarCorrotina(this, (IEnumerator)Engine.Metodo(GetType(), methodName, 0).Invoke(this, null));
        }

        public void Invoke(string methodName, float time) { Engine.Agendar(this, methodName, time); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform pai;
        [NonSerialized] internal List<Transform> filhos = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // No rotation or scale enters the sum: a child sits at its parent's position plus its own.
        public Vector3 position
        {
            get { return pai is null ? localPosition : pai.position + localPosition; }
            set { localPosition = pai is null ? value : value - pai.position; }
        }

        internal Transform Raiz { get { return pai is null ? this : pai.Raiz; } }

        public int childCount { get { return filhos.Count; } }

        public Transform GetChild(int index) { return filhos[index]; }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 mundo = position;
            pai?.filhos.Remove(this);
            pai = p;
            p?.filhos.Add(this);
            if (worldPositionStays) position = mundo;
        }

        public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
    }

    public class RectTransform : Transform { }
}
