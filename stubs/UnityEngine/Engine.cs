// Stand-in for the Unity engine's player loop: scenes, messages in Unity's order, frames with fixed
// steps, coroutines, Invoke, Instantiate, 2D contacts and animator clip events. The part marked
// host-only is not Unity's API: it is how the host program drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objetos = new List<GameObject>();
        internal static long quadro;
        internal static double tempo;
        internal static bool emFixed;
        internal static string cenaAtual = "";
        internal static Vector3 mouse;
        internal static bool mouseApertado, mouseDesceu, mouseSubiu;

        static readonly Dictionary<string, Action> cenas = new Dictionary<string, Action>();
        static string cenaPedida;
        static bool construindo;
        static List<GameObject> doPrefab;
        static double acumulado;
        static bool alvoApertado;
        static readonly List<Corrotina> corrotinas = new List<Corrotina>();
        static readonly List<Agendado> agendados = new List<Agendado>();
        static readonly List<Object> aDestruir = new List<Object>();
        static Dictionary<(long, long), (Collider2D, Collider2D)> tocando = new Dictionary<(long, long), (Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> metodos = new Dictionary<(Type, string, int), MethodInfo>();

        class Corrotina { public MonoBehaviour dono; public IEnumerator it; public long quadroMin; public double ate; public bool fim; }
        class Agendado { public MonoBehaviour dono; public string metodo; public double ate; public long quadroMin; }

        // ---- host-only ----

        public static void RegisterScene(string name, Action setup) { cenas[name] = setup; }

        public static void LoadScene(string name) { CarregarCena(name); }

        public static void Run(float seconds)
        {
            int n = Mathf.RoundToInt(seconds * 60);
            for (int i = 0; i < n; i++) RunFrame();
        }

        public static void SetMouse(Vector3 screenPosition, bool pressed)
        {
            mouse = screenPosition;
            alvoApertado = pressed;
        }

        public static GameObject MakePrefab(string name, Action<GameObject> build)
        {
            List<GameObject> anterior = doPrefab;
            bool construindoAntes = construindo;
            doPrefab = new List<GameObject>();
            construindo = true;
            GameObject raiz = new GameObject(name);
            try
            {
                build?.Invoke(raiz);
            }
            finally
            {
                doPrefab = anterior;
                construindo = construindoAntes;
            }
            return raiz;
        }

        public static IEnumerable<GameObject> Objects { get { return objetos.FindAll(go => !go.destruido); } }

        public static void Focus(bool hasFocus)
        {
            foreach (MonoBehaviour mb in Comportamentos())
            {
                Chamar(mb, "OnApplicationFocus", hasFocus);
            }
        }

        public static void Reset(int seed)
        {
            foreach (GameObject go in objetos) MarcarDestruido(go);
            objetos.Clear();
            corrotinas.Clear();
            agendados.Clear();
            aDestruir.Clear();
            tocando.Clear();
            cenaPedida = null;
            cenaAtual = "";
            quadro = 0;
            tempo = 0;
            acumulado = 0;
            mouse = Vector3.zero;
            alvoApertado = mouseApertado = mouseDesceu = mouseSubiu = false;
            PlayerPrefs.valores.Clear();
            Social.localUser.authenticated = false;
            Advertisements.Advertisement.isInitialized = false;
            Advertisements.Advertisement.debugMode = false;
            Random.gerador = new System.Random(seed);
        }

        // ---- the frame ----

        public static void RunFrame()
        {
            quadro++;
            tempo = quadro / 60.0;
            mouseDesceu = alvoApertado && !mouseApertado;
            mouseSubiu = !alvoApertado && mouseApertado;
            mouseApertado = alvoApertado;

            RodarStarts();
            acumulado += 1 / 60.0;
            while (acumulado >= 0.02 - 1e-9)
            {
                acumulado -= 0.02;
                emFixed = true;
                foreach (MonoBehaviour mb in Comportamentos())
                {
                    if (mb.iniciado && Vivo(mb)) Chamar(mb, "FixedUpdate");
                }
                Contatos();
                emFixed = false;
            }
            RodarStarts();
            foreach (MonoBehaviour mb in Comportamentos())
            {
                if (mb.iniciado && Vivo(mb)) Chamar(mb, "Update");
            }
            RodarCorrotinas();
            foreach (GameObject go in objetos.ToArray())
            {
                if (!go.activeInHierarchy || go.destruido) continue;
                foreach (Animator a in go.GetComponents<Animator>())
                {
                    if (a.enabled) a.Avancar(1 / 60f);
                }
            }
            FimDoQuadro();
        }

        static bool Vivo(MonoBehaviour mb) { return !mb.destruido && mb.enabled && mb.go.activeInHierarchy && !aDestruir.Contains(mb.go); }

        static List<MonoBehaviour> Comportamentos()
        {
            List<MonoBehaviour> lista = new List<MonoBehaviour>();
            foreach (GameObject go in objetos.ToArray())
            {
                if (go.destruido || !go.activeInHierarchy) continue;
                foreach (Component c in go.componentes.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.enabled && mb.acordado) lista.Add(mb);
                }
            }
            return lista;
        }

        static void RodarStarts()
        {
            foreach (MonoBehaviour mb in Comportamentos())
            {
                if (mb.iniciado || !Vivo(mb)) continue;
                mb.iniciado = true;
                if (Chamar(mb, "Start") is IEnumerator it) IniciarCorrotina(mb, it);
            }
        }

        static void FimDoQuadro()
        {
            while (aDestruir.Count > 0)
            {
                Object[] lote = aDestruir.ToArray();
                aDestruir.Clear();
                foreach (Object o in lote)
                {
                    if (o is GameObject go) MarcarDestruido(go);
                    else if (o is Component c && !c.destruido) { c.destruido = true; c.go.componentes.Remove(c); }
                }
            }
            objetos.RemoveAll(go => go.destruido);
            mouseDesceu = mouseSubiu = false;
            if (cenaPedida != null)
            {
                string cena = cenaPedida;
                cenaPedida = null;
                CarregarCena(cena);
            }
        }

        internal static void PedirCena(string name) { cenaPedida = name; }

        static void CarregarCena(string name)
        {
            if (!cenas.TryGetValue(name, out Action setup)) throw new ArgumentException("scene not registered: " + name);
            foreach (GameObject go in objetos)
            {
                if (!go.transform.Raiz.go.mantido) MarcarDestruido(go);
            }
            objetos.RemoveAll(go => go.destruido);
            cenaAtual = name;
            construindo = true;
            try
            {
                setup();
            }
            finally
            {
                construindo = false;
            }
            foreach (GameObject go in objetos.ToArray())
            {
                if (!go.destruido && go.activeInHierarchy) Acordar(go, false);
            }
        }

        // ---- objects ----

        internal static void Registrar(GameObject go)
        {
            if (doPrefab != null)
            {
                go.prefab = true;
                doPrefab.Add(go);
            }
            else
            {
                objetos.Add(go);
            }
        }

        internal static void Adicionou(Component c)
        {
            if (!construindo && !c.go.prefab && c.go.activeInHierarchy) AcordarComponente(c);
        }

        internal static void Ativou(GameObject go)
        {
            if (!construindo && !go.prefab) Acordar(go, true);
        }

        // Awake (once) then OnEnable for each component of an active object, children after it.
        static void Acordar(GameObject go, bool filhos)
        {
            foreach (Component c in go.componentes.ToArray())
            {
                if (!c.acordado || filhos) AcordarComponente(c);
            }
            if (!filhos) return;
            foreach (Transform f in go.transform.filhos.ToArray())
            {
                if (f.go.activeInHierarchy) Acordar(f.go, true);
            }
        }

        static void AcordarComponente(Component c)
        {
            bool primeira = !c.acordado;
            c.acordado = true;
            if (!(c is MonoBehaviour mb)) return;
            if (primeira) Chamar(mb, "Awake");
            if (mb.enabled && !mb.destruido) Chamar(mb, "OnEnable");
        }

        static void MarcarDestruido(GameObject go)
        {
            if (go.destruido) return;
            go.destruido = true;
            foreach (Component c in go.componentes) c.destruido = true;
            foreach (Transform f in go.transform.filhos.ToArray()) MarcarDestruido(f.go);
            go.transform.pai?.filhos.Remove(go.transform);
        }

        internal static void Destruir(Object obj)
        {
            if (!(obj is null) && !obj.destruido && !aDestruir.Contains(obj)) aDestruir.Add(obj);
        }

        internal static T Clonar<T>(T original, Vector3? posicao, Quaternion? rotacao) where T : Object
        {
            GameObject origem = original as GameObject ?? (original as Component)?.gameObject;
            if (origem is null) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<object, object> mapa = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<(Component, Component)> pares = new List<(Component, Component)>();
            GameObject copia = CopiarHierarquia(origem, null, mapa, pares);
            copia.name = origem.name + "(Clone)";
            foreach ((Component de, Component para) in pares) CopiarCampos(de, para, mapa);
            if (posicao.HasValue) copia.transform.position = posicao.Value;
            if (rotacao.HasValue) copia.transform.rotation = rotacao.Value;
            if (copia.activeInHierarchy) Ativou(copia);
            return (T)mapa[original];
        }

        static GameObject CopiarHierarquia(GameObject de, Transform pai, Dictionary<object, object> mapa, List<(Component, Component)> pares)
        {
            GameObject para = de.transform is RectTransform ? new GameObject(de.name, typeof(RectTransform)) : new GameObject(de.name);
            para.tag = de.tag;
            para.ativo = de.ativo;
            mapa[de] = para;
            mapa[de.transform] = para.transform;
            pares.Add((de.transform, para.transform));
            if (!(pai is null)) para.transform.SetParent(pai, false);
            foreach (Component c in de.componentes)
            {
                if (c is Transform || c.destruido) continue;
                Component nova = para.AdicionarSemMensagem(c.GetType());
                mapa[c] = nova;
                pares.Add((c, nova));
            }
            foreach (Transform f in de.transform.filhos) CopiarHierarquia(f.go, para.transform, mapa, pares);
            return para;
        }

        // As Unity serializes a prefab: the game's public and [SerializeField] fields; the engine's
        // own component data except its bookkeeping.
        static void CopiarCampos(object de, object para, Dictionary<object, object> mapa)
        {
            Assembly motor = typeof(Engine).Assembly;
            for (Type t = de.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (t.Assembly != motor && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(para, Mapear(f.GetValue(de), mapa));
                }
            }
        }

        static object Mapear(object valor, Dictionary<object, object> mapa)
        {
            if (valor is Object o) return mapa.TryGetValue(o, out object m) ? m : o;
            if (valor is Array a)
            {
                Array nova = (Array)a.Clone();
                if (a.GetType().GetElementType().IsPrimitive) return nova;
                for (int i = 0; i < nova.Length; i++) nova.SetValue(Mapear(nova.GetValue(i), mapa), i);
                return nova;
            }
            if (valor is Dictionary<string, bool> d) return new Dictionary<string, bool>(d);
            // Any other reference value, such as a List or an instance of a plain serializable
            // class, ends up shared by the original and the clone here, whereas Unity's
            // Instantiate gives the clone its own copy of serialized data.
            return valor;
        }

        // ---- messages ----

        internal static MethodInfo Metodo(Type tipo, string nome, int parametros)
        {
            if (metodos.TryGetValue((tipo, nome, parametros), out MethodInfo m)) return m;
            for (Type t = tipo; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
            {
                foreach (MethodInfo candidato in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (candidato.Name == nome && candidato.GetParameters().Length == parametros) { m = candidato; break; }
                }
            }
            metodos[(tipo, nome, parametros)] = m;
            return m;
        }

        // Unity logs an exception thrown by a script and goes on with the frame.
        internal static object Chamar(MonoBehaviour mb, string nome, params object[] args)
        {
            MethodInfo m = Metodo(mb.GetType(), nome, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Exception causa = e.InnerException ?? e;
                Console.WriteLine("Exception in " + mb.GetType().Name + "." + nome + ": " + causa.GetType().Name + ": " + causa.Message + " " + PrimeiraLinha(causa.StackTrace));
                return null;
            }
        }

        static string PrimeiraLinha(string pilha)
        {
            if (string.IsNullOrEmpty(pilha)) return "";
            int fim = pilha.IndexOf('\n');
            return (fim < 0 ? pilha : pilha.Substring(0, fim)).Trim();
        }

        internal static void Chamar(GameObject go, string nome, params object[] args)
        {
            foreach (Component c in go.componentes.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destruido) Chamar(mb, nome, args);
            }
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine IniciarCorrotina(MonoBehaviour dono, IEnumerator it)
        {
            Corrotina c = new Corrotina { dono = dono, it = it };
            corrotinas.Add(c);
            Avancar(c);
            return new Coroutine();
        }

        static void Avancar(Corrotina c)
        {
            bool continua;
            try
            {
                continua = c.it.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in coroutine of " + c.dono.GetType().Name + ": " + e.GetType().Name + ": " + e.Message + " " + PrimeiraLinha(e.StackTrace));
                continua = false;
            }
            if (!continua)
            {
                c.fim = true;
                corrotinas.Remove(c);
                return;
            }
            c.quadroMin = quadro + 1;
            // Only WaitForSeconds delays a coroutine here. Any other yielded value, including the
            // empty Coroutine that StartCoroutine returns, resumes it on the next frame, whereas
            // Unity waits for a yielded Coroutine to finish.
            c.ate = c.it.Current is WaitForSeconds espera ? tempo + espera.segundos : 0;
        }

        internal static void Agendar(MonoBehaviour dono, string metodo, float segundos)
        {
            agendados.Add(new Agendado { dono = dono, metodo = metodo, ate = tempo + segundos, quadroMin = quadro + 1 });
        }

        static void RodarCorrotinas()
        {
            foreach (Corrotina c in corrotinas.ToArray())
            {
                if (c.fim) continue;
                // A coroutine ends with its object, and with its object's deactivation.
                if (c.dono.destruido || !c.dono.go.activeInHierarchy) { corrotinas.Remove(c); continue; }
                if (quadro >= c.quadroMin && tempo + 1e-7 >= c.ate) Avancar(c);
            }
            foreach (Agendado a in agendados.ToArray())
            {
                if (a.dono.destruido) { agendados.Remove(a); continue; }
                if (quadro < a.quadroMin || tempo + 1e-7 < a.ate) continue;
                agendados.Remove(a);
                Chamar(a.dono, a.metodo);
            }
        }

        // ---- 2D contacts ----

        static void Contatos()
        {
            List<Collider2D> cols = new List<Collider2D>();
            foreach (GameObject go in objetos)
            {
                if (go.destruido || !go.activeInHierarchy || aDestruir.Contains(go)) continue;
                foreach (Component c in go.componentes)
                {
                    if (c is Collider2D col && col.enabled) cols.Add(col);
                }
            }
            Dictionary<(long, long), (Collider2D, Collider2D)> agora = new Dictionary<(long, long), (Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.transform.Raiz == b.transform.Raiz || !Sobrepoe(a, b)) continue;
                    agora[(Math.Min(a.id, b.id), Math.Max(a.id, b.id))] = (a, b);
                }
            }
            Dictionary<(long, long), (Collider2D, Collider2D)> antes = tocando;
            tocando = agora;
            // No OnTriggerStay2D or OnCollisionStay2D goes out for pairs that stay in contact,
            // unlike Unity, which sends them each physics step while the contact lasts.
            foreach (KeyValuePair<(long, long), (Collider2D, Collider2D)> par in agora)
            {
                if (antes.ContainsKey(par.Key)) continue;
                (Collider2D a, Collider2D b) = par.Value;
                // Enter messages go out whether or not either object has a Rigidbody2D, while
                // Unity sends 2D contact messages only when at least one of the pair has one.
                if (a.isTrigger || b.isTrigger)
                {
                    Chamar(a.go, "OnTriggerEnter2D", b);
                    Chamar(b.go, "OnTriggerEnter2D", a);
                }
                else
                {
                    Chamar(a.go, "OnCollisionEnter2D", new Collision2D(b));
                    Chamar(b.go, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
            foreach (KeyValuePair<(long, long), (Collider2D, Collider2D)> par in antes)
            {
                if (agora.ContainsKey(par.Key)) continue;
                (Collider2D a, Collider2D b) = par.Value;
                // Only trigger pairs get an exit message here, while Unity also sends
                // OnCollisionExit2D when a collision pair separates.
                if (!(a.isTrigger || b.isTrigger) || a.go.destruido || b.go.destruido) continue;
                Chamar(a.go, "OnTriggerExit2D", b);
                Chamar(b.go, "OnTriggerExit2D", a);
            }
        }

        /// <summary>
        /// Only circle and box shapes are tested here, at their transform position plus offset,
        /// with the transform's scale and rotation ignored, and any other collider type never
        /// touches. Unity's 2D colliders scale and turn with their transform.
        /// </summary>
        static bool Sobrepoe(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb) return Vector2.Distance(ca.Centro, cb.Centro) < ca.radius + cb.radius;
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
            {
                Vector2 d = ba.Centro - bb.Centro;
                return Math.Abs(d.x) < (ba.size.x + bb.size.x) / 2 && Math.Abs(d.y) < (ba.size.y + bb.size.y) / 2;
            }
            CircleCollider2D c = a as CircleCollider2D ?? b as CircleCollider2D;
            BoxCollider2D q = a as BoxCollider2D ?? b as BoxCollider2D;
            if (c is null || q is null) return false;
            Vector2 centro = c.Centro, caixa = q.Centro;
            float x = Mathf.Clamp(centro.x, caixa.x - q.size.x / 2, caixa.x + q.size.x / 2);
            float y = Mathf.Clamp(centro.y, caixa.y - q.size.y / 2, caixa.y + q.size.y / 2);
            return Vector2.Distance(centro, new Vector2(x, y)) < c.radius;
        }
    }
}
