// Host (the engine's part): typed input — time, touches, button presses, focus — and the printed screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Comandos
{
    /// <summary>
    /// Runs one line: wait S, tap X Y, hold X Y S, click NAME, focus off|on, show, prefs.
    /// `#` starts a comment; blank lines do nothing; mistakes print an error line.
    /// </summary>
    public static void Executar(string linha, TextWriter saida)
    {
        int comentario = linha.IndexOf('#');
        if (comentario >= 0) linha = linha.Substring(0, comentario);
        var palavras = linha.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (palavras.Length == 0) return;
        try
        {
            switch (palavras[0])
            {
                case "wait" when palavras.Length == 2:
                    Engine.Run(Numero(palavras[1]));
                    break;
                case "tap" when palavras.Length == 3:
                    Toque(Numero(palavras[1]), Numero(palavras[2]), 0);
                    break;
                case "hold" when palavras.Length == 4:
                    Toque(Numero(palavras[1]), Numero(palavras[2]), Numero(palavras[3]));
                    break;
                case "click" when palavras.Length >= 2:
                    Clicar(string.Join(" ", palavras.Skip(1)), saida);
                    break;
                case "focus" when palavras.Length == 2 && (palavras[1] == "off" || palavras[1] == "on"):
                    Engine.Focus(palavras[1] == "on");
                    break;
                case "show" when palavras.Length == 1:
                    Tela.Mostrar(saida);
                    break;
                case "prefs" when palavras.Length == 1:
                    foreach (var par in PlayerPrefs.All)
                        saida.WriteLine($"{par.Key} = {par.Value}");
                    break;
                default:
                    saida.WriteLine($"error: can't read '{linha.Trim()}' (wait S, tap X Y, hold X Y S, click NAME, focus off|on, show, prefs)");
                    break;
            }
        }
        catch (FormatException)
        {
            saida.WriteLine($"error: bad number in '{linha.Trim()}'");
        }
        catch (Exception e)
        {
            // The game's code threw inside the frames this command ran; Unity would log it and go on.
            saida.WriteLine($"error: {e.GetType().Name}: {e.Message}");
        }
    }

    /// <summary>Runs a whole script, line by line, and returns what the commands printed (for tests).</summary>
    public static string Rodar(string roteiro)
    {
        var saida = new StringWriter();
        foreach (var linha in roteiro.Split('\n')) Executar(linha.TrimEnd('\r'), saida);
        return saida.ToString();
    }

    static float Numero(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

    /// <summary>A finger on world point (x, y): down for one frame (tap) or for `segundos`, then up for one frame.</summary>
    static void Toque(float x, float y, float segundos)
    {
        var camera = Camera.main;
        if (camera == null) throw new InvalidOperationException("no main camera to touch through");
        Vector3 tela = camera.WorldToScreenPoint(new Vector3(x, y, 0));
        Engine.SetMouse(tela, true);
        if (segundos > 0) Engine.Run(segundos);
        else Engine.RunFrame();
        Engine.SetMouse(tela, false);
        Engine.RunFrame();
    }

    /// <summary>Presses the button named so, if a finger could: active, enabled, interactable and on the screen.</summary>
    static void Clicar(string nome, TextWriter saida)
    {
        var botoes = Engine.Objects.Where(o => o != null && o.name == nome && o.GetComponent<Button>() != null).ToList();
        var botao = botoes.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => Motivo(b) == null);
        if (botao != null)
        {
            botao.onClick.Invoke();
            return;
        }
        string motivo = botoes.Count == 0 ? "no such button"
            : string.Join(", ", botoes.Select(o => Motivo(o.GetComponent<Button>())).Distinct());
        saida.WriteLine($"click {nome}: can't be pressed ({motivo})");
    }

    static string Motivo(Button botao)
    {
        if (!botao.gameObject.activeInHierarchy) return "inactive";
        if (!botao.enabled) return "disabled";
        if (!botao.interactable) return "not interactable";
        // A button slid off the screen with its panel is out of a finger's reach.
        if (!Tela.NaTela(botao.gameObject)) return "off screen";
        return null;
    }
}
