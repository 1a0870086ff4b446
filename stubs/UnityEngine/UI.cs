// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.SceneManagement: the members the
// game's scripts call. Nothing is drawn; the host prints what these hold.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> ouvintes = new List<UnityAction>();

        public void AddListener(UnityAction call) { ouvintes.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction a in ouvintes.ToArray()) a();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        // As in Unity, the new scene comes at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.PedirCena(sceneName); }

        public static Scene GetActiveScene() { return new Scene(Engine.cenaAtual); }
    }
}
