// Host (the engine's part): builds each scene's objects in code, as Unity loads them from the scene files.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Cenas
{
    public static void Registrar()
    {
        Engine.RegisterScene("Logo", CenaLogo);
        Engine.RegisterScene("Loading", CenaLoading);
        Engine.RegisterScene("Menu", CenaMenu);
        Engine.RegisterScene("Tutorial", CenaTutorial);
        for (int n = 1; n <= 5; n++)
        {
            int fase = n;
            Engine.RegisterScene("Fase" + fase, () => CenaFase(fase));
        }
    }

    static void CenaLogo()
    {
        Comuns();
        var camera = CriarCamera();
        var canvas = CriarCanvas();
        camera.AddComponent<LogoInicial>().logo = Imagem("logo", canvas, 0, 0).gameObject;
        Fim();
    }

    static void CenaLoading()
    {
        Comuns();
        var camera = CriarCamera();
        var canvas = CriarCanvas();
        camera.AddComponent<DicasLoading>().textDicaLoading = Texto("textDicaLoading", canvas, 0, -3);
        var handle = Imagem("handleLoading", canvas, 0, 0).gameObject.AddComponent<AnimacaoHandleLoading>();
        handle.matrizSprites = new AnimacaoHandleLoading.SpritesAnim[2];
        for (int s = 0; s < 2; s++)
            handle.matrizSprites[s].sprites = Enumerable.Range(0, 4).Select(f => Sprite.Placeholder("handle" + (char)('A' + s) + f)).ToArray();
        Fim();
    }

    // ---- what every scene has ----

    /// <summary>DADOS and the audio manager, unless an earlier scene kept them.</summary>
    static void Comuns()
    {
        if (GameObject.Find("DADOS") == null)
        {
            var dados = new GameObject("DADOS");
            var pontos = dados.AddComponent<PontosScript>();
            pontos.perComprado = new int[17];
            // Characters 0, 5 and 6 have no price in the select screen's texts: owned from the start.
            pontos.perComprado[0] = pontos.perComprado[5] = pontos.perComprado[6] = 1;
            dados.AddComponent<DataScript>();
        }
        // A manager destroyed with its world (Engine.Reset) compares equal to null, as in Unity.
        if (AudioMananger.instancieAudioMananger == null)
        {
            var objeto = new GameObject("AudioMananger");
            var audio = objeto.AddComponent<AudioMananger>();
            audio.efxSounds = Obj("efxSounds", objeto).AddComponent<AudioSource>();
            audio.musicSound = Obj("musicSound", objeto).AddComponent<AudioSource>();
            audio.flechaSound = Obj("flechaSound", objeto).AddComponent<AudioSource>();
            audio.Inimigo3Sound = Obj("Inimigo3Sound", objeto).AddComponent<AudioSource>();
        }
    }

    static GameObject CriarCamera()
    {
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;
        return camera;
    }

    static GameObject CriarCanvas()
    {
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        return canvas;
    }

    /// <summary>Last step of every scene: placeholders for what the scene leaves unset.</summary>
    static void Fim()
    {
        foreach (var objeto in Engine.Objects.ToList())
            foreach (var script in objeto.GetComponents<MonoBehaviour>())
                if (script.GetType().Assembly == typeof(MenuScript).Assembly)
                    Preencher(script, true);
    }

    // ---- small builders; positions are world units (the canvas is laid out for the size-5 camera at the centre) ----

    internal static GameObject Obj(string nome, GameObject pai = null, float x = 0, float y = 0)
    {
        var objeto = new GameObject(nome);
        Colocar(objeto, pai, x, y);
        return objeto;
    }

    static void Colocar(GameObject objeto, GameObject pai, float x, float y)
    {
        if (pai != null) objeto.transform.SetParent(pai.transform, false);
        objeto.transform.localPosition = new Vector3(x, y, 0);
    }

    internal static Image Imagem(string nome, GameObject pai, float x, float y)
    {
        var objeto = new GameObject(nome);
        var imagem = objeto.AddComponent<Image>();
        imagem.sprite = Sprite.Placeholder(nome);
        Colocar(objeto, pai, x, y);
        return imagem;
    }

    /// <summary>A panel: a background image whose children move with it.</summary>
    internal static GameObject Painel(string nome, GameObject pai, float x, float y) => Imagem(nome, pai, x, y).gameObject;

    internal static Text Texto(string nome, GameObject pai, float x, float y)
    {
        var objeto = new GameObject(nome);
        var texto = objeto.AddComponent<Text>();
        texto.text = "";
        Colocar(objeto, pai, x, y);
        return texto;
    }

    /// <summary>A button named after the method it calls, so `click NAME` reads as the handler.</summary>
    internal static Button Botao(GameObject pai, float x, float y, UnityAction acao)
    {
        var botao = Imagem(acao.Method.Name, pai, x, y).gameObject.AddComponent<Button>();
        botao.onClick.AddListener(acao);
        return botao;
    }

    internal static Slider Barra(string nome, GameObject pai, float x, float y)
    {
        var objeto = Obj(nome, pai, x, y);
        return objeto.AddComponent<Slider>();
    }

    internal static SpriteRenderer Figura(string nome, GameObject pai, float x, float y, string sprite = null)
    {
        var figura = Obj(nome, pai, x, y).AddComponent<SpriteRenderer>();
        figura.sprite = Sprite.Placeholder(sprite ?? nome);
        return figura;
    }

    internal static RuntimeAnimatorController Controle(string nome, params (string parametro, float segundos, string metodo)[] eventos)
    {
        var controle = new RuntimeAnimatorController(nome);
        foreach (var e in eventos) controle.AddEvent(e.parametro, e.segundos, e.metodo);
        return controle;
    }

    // ---- placeholders ----

    // Fields the game fills itself at run time; a placeholder there would only leave a stray object.
    static readonly string[] PreenchidosPeloJogo = { "player", "spawnador", "camTransform" };

    /// <summary>
    /// Fills every still-null public field of a game component with a blank placeholder named after
    /// the field: art and sound always, plain objects (GameObject, Transform, Text, Image, Button,
    /// Slider) only in scenes. Strings and other arrays become empty, as Unity's serializer leaves them.
    /// </summary>
    internal static void Preencher(Component script, bool objetos)
    {
        foreach (var campo in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (campo.GetValue(script) is not null || PreenchidosPeloJogo.Contains(campo.Name)) continue;
            var tipo = campo.FieldType;
            string nome = campo.Name;
            object valor = null;
            if (tipo == typeof(Sprite)) valor = Sprite.Placeholder(nome);
            else if (tipo == typeof(AudioClip)) valor = AudioClip.Placeholder(nome);
            else if (tipo == typeof(Sprite[])) valor = new[] { Sprite.Placeholder(nome) };
            else if (tipo == typeof(string)) valor = "";
            else if (tipo.IsArray) valor = Array.CreateInstance(tipo.GetElementType(), 0);
            else if (!objetos) continue;
            else if (tipo == typeof(GameObject)) valor = new GameObject(nome);
            else if (tipo == typeof(Transform)) valor = new GameObject(nome).transform;
            else if (tipo == typeof(Text)) valor = Texto(nome, null, 0, 0);
            else if (tipo == typeof(Image)) valor = Imagem(nome, null, 0, 0);
            else if (tipo == typeof(Slider)) valor = Barra(nome, null, 0, 0);
            else if (tipo == typeof(Button))
            {
                var botao = Imagem(nome, null, 0, 0).gameObject.AddComponent<Button>();
                valor = botao;
            }
            if (valor == null) continue;
            // A placeholder object belongs to no screen: kept inactive, it stays out of `show` and `click`.
            if (valor is Component parte) parte.gameObject.SetActive(false);
            else if (valor is GameObject objeto) objeto.SetActive(false);
            campo.SetValue(script, valor);
        }
    }
}
