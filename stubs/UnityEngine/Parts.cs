// Stand-in for Unity's scene parts and services that the game's scripts call: camera, screen,
// input, time, sprites, animator with clip events, audio, 2D colliders, PlayerPrefs (in memory for
// the run), Debug, attributes, coroutine yields and the Social sign-in (a plain stand-in, no
// Google service).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static Camera ultima;
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                if (Valida(ultima)) return ultima;
                foreach (GameObject go in Engine.objetos)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (Valida(c)) return ultima = c;
                }
                return null;
            }
        }

        static bool Valida(Camera c) { return c != null && c.enabled && c.go.tag == "MainCamera" && c.go.activeInHierarchy && !c.go.prefab; }

        float Unidade { get { return orthographicSize * 2 / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // The camera is always treated as orthographic with no rotation here, while Unity maps
            // the point through the camera's actual projection and rotation.
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Unidade, c.y + (p.y - Screen.height / 2f) * Unidade, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / Unidade + Screen.width / 2f, (p.y - c.y) / Unidade + Screen.height / 2f, p.z - c.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, while Unity reports the actual window or display
        /// size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDesceu; }
        public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseApertado; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseSubiu; }
    }

    public static class Time
    {
        /// <summary>
        /// A constant 1/60 outside fixed steps in this stub, while Unity reports the measured
        /// duration of the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.emFixed ? fixedDeltaTime : 1 / 60f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        // Host-only: a blank placeholder where the art would be.
        public static Sprite Placeholder(string name)
        {
            return new Sprite { name = name, bounds = new Bounds(Vector3.zero, Vector3.one) };
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class RuntimeAnimatorController : Object
    {
        internal readonly List<(string parametro, float segundos, string metodo)> eventos = new List<(string, float, string)>();

        public RuntimeAnimatorController(string name) { this.name = name; }

        // Host-only: a clip event, as Unity keeps them in animation clips. While bool P is true (or
        // from the start when P is null), after t seconds of animator time, call M once.
        public void AddEvent(string boolParam, float seconds, string method) { eventos.Add((boolParam, seconds, method)); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> valores = new Dictionary<string, bool>();
        RuntimeAnimatorController controlador;
        [NonSerialized] float[] tempos;
        [NonSerialized] bool[] feitos;
        public float speed = 1;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controlador; }
            set { controlador = value; tempos = null; }
        }

        // Host-only, for printing: the parameters that are set.
        public IReadOnlyDictionary<string, bool> bools { get { return valores; } }

        public bool GetBool(string name) { return valores.TryGetValue(name, out bool v) && v; }
        public void SetBool(string name, bool value) { valores[name] = value; }
        /// <summary>
        /// Does nothing in this stub: there are no states, so only clip events tied to bool
        /// parameters run, while Unity's Play switches the animator to the named state.
        /// </summary>
        public void Play(string stateName) { }

        internal void Avancar(float dt)
        {
            if (controlador is null) return;
            if (tempos == null || tempos.Length != controlador.eventos.Count)
            {
                tempos = new float[controlador.eventos.Count];
                feitos = new bool[controlador.eventos.Count];
            }
            for (int i = 0; i < tempos.Length; i++)
            {
                (string parametro, float segundos, string metodo) = controlador.eventos[i];
                if (parametro != null && !GetBool(parametro))
                {
                    tempos[i] = 0;
                    feitos[i] = false;
                    continue;
                }
                if (feitos[i]) continue;
                tempos[i] += dt * speed;
                if (tempos[i] + 1e-5f < segundos) continue;
                feitos[i] = true;
                Engine.Chamar(go, metodo);
                if (controlador is null || tempos == null) return;
            }
        }
    }

    public class Animation : Behaviour
    {
        public void Play() { }
    }

    public class AudioClip : Object
    {
        // Host-only: a blank placeholder where the sound would be.
        public static AudioClip Placeholder(string name) { return new AudioClip { name = name }; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        float volumeAtual = 1;
        public bool mute;

        public float volume { get { return volumeAtual; } set { volumeAtual = Mathf.Clamp01(value); } }

        /// <summary>
        /// Play and Stop have empty bodies in this stub and no sound is ever produced, unlike
        /// Unity's AudioSource, which plays and stops the clip.
        /// </summary>
        public void Play() { }
        public void Stop() { }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 Centro { get { return (Vector2)transform.position + offset; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Rigidbody2D : Component { }

    public class Collision2D
    {
        public Collision2D(Collider2D outro) { collider = outro; }

        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Canvas : Behaviour { }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> valores = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) { return valores.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { valores[key] = value; }
        public static bool HasKey(string key) { return valores.ContainsKey(key); }

        // Host-only, for printing.
        public static IEnumerable<KeyValuePair<string, int>> All
        {
            get { return valores.OrderBy(p => p.Key, StringComparer.Ordinal).ToList(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public sealed class Coroutine : YieldInstruction { }

    public class LocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("Social: signed in");
            callback?.Invoke(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("Social: score " + score + " to " + board + (localUser.authenticated ? "" : " (not signed in)"));
            callback?.Invoke(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Social: achievement " + achievementID + " " + progress + (localUser.authenticated ? "" : " (not signed in)"));
            callback?.Invoke(localUser.authenticated);
        }
    }
}
