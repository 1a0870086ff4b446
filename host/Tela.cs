// Host (the engine's part): prints what the screen shows, one line an object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Tela
{
    /// <summary>
    /// The scene's name and the camera; then each active object that shows something (text, image or
    /// sprite with alpha, slider value, button state, position of what moves, animator bools that are
    /// true); then each audio source's clip, mute and volume.
    /// </summary>
    public static void Mostrar(TextWriter saida)
    {
        saida.WriteLine("scene " + SceneManager.GetActiveScene().name);
        var camera = Camera.main;
        if (camera != null)
            saida.WriteLine($"camera at {Ponto(camera.transform.position)} size {Valor(camera.orthographicSize)}");
        var objetos = Engine.Objects.Where(o => o != null && o.activeInHierarchy).ToList();
        foreach (var objeto in objetos)
        {
            var partes = Partes(objeto);
            if (partes.Count > 0) saida.WriteLine(objeto.name + ": " + string.Join(" | ", partes));
        }
        foreach (var objeto in objetos)
            foreach (var fonte in objeto.GetComponents<AudioSource>())
                saida.WriteLine($"audio {objeto.name}: clip {(fonte.clip != null ? fonte.clip.name : "none")}, mute {fonte.mute}, volume {Valor(fonte.volume)}");
    }

    static List<string> Partes(GameObject objeto)
    {
        var partes = new List<string>();
        var texto = objeto.GetComponent<Text>();
        if (texto != null) partes.Add($"text \"{(texto.text ?? "").Replace("\n", "\\n")}\" a={Valor(texto.color.a)}");
        var imagem = objeto.GetComponent<Image>();
        if (imagem != null) partes.Add($"image {Nome(imagem.sprite)} a={Valor(imagem.color.a)}");
        var figura = objeto.GetComponent<SpriteRenderer>();
        if (figura != null) partes.Add($"sprite {Nome(figura.sprite)} a={Valor(figura.color.a)}" + (figura.flipX ? " flipX" : ""));
        var barra = objeto.GetComponent<Slider>();
        if (barra != null) partes.Add($"slider {Valor(barra.value)}");
        var botao = objeto.GetComponent<Button>();
        if (botao != null) partes.Add("button " + (botao.enabled ? "enabled" : "disabled") + (botao.interactable ? " interactable" : " not-interactable"));
        if (partes.Count > 0 && Move(objeto)) partes.Add("at " + Ponto(objeto.transform.position));
        if (partes.Count > 0 && EhUI(objeto) && !NaTela(objeto)) partes.Add("off screen");
        var animador = objeto.GetComponent<Animator>();
        if (animador != null)
        {
            var ligados = animador.bools.Where(b => b.Value).Select(b => b.Key).ToList();
            if (ligados.Count > 0) partes.Add("anim " + string.Join(" ", ligados));
        }
        return partes;
    }

    // Sprites in the world move; of the UI only the panels do (they slide).
    static bool Move(GameObject objeto) =>
        (objeto.transform is not RectTransform && objeto.GetComponent<SpriteRenderer>() != null) || objeto.transform.childCount > 0;

    static bool EhUI(GameObject objeto) => objeto.transform is RectTransform || objeto.GetComponent<Slider>() != null;

    /// <summary>
    /// Whether a UI object lies on the screen. The canvas is laid out for the size-5 camera at the
    /// centre, whatever the camera does (it shakes and zooms in the stages).
    /// </summary>
    internal static bool NaTela(GameObject objeto)
    {
        var p = objeto.transform.position;
        return Math.Abs(p.x) <= 5f * Screen.width / Screen.height && Math.Abs(p.y) <= 5f;
    }

    static string Nome(UnityEngine.Object o) => o != null ? o.name : "none";

    static string Ponto(Vector3 p) => $"({Valor(p.x)}, {Valor(p.y)})";

    static string Valor(float v) => Math.Abs(v) < 0.005f ? "0" : v.ToString("0.##", CultureInfo.InvariantCulture);
}
