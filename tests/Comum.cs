using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Where every test starts: nothing in the world, empty prefs, the host's scenes, a fixed seed.
/// </summary>
public static class Comum
{
    public static void Novo(int semente = 1)
    {
        Engine.Reset(semente);
        Cenas.Registrar();
        DataScript.pontos = 0;
        DataScript.tempo = 0;
    }

    /// <summary>Starts the scene as the host sets it up, after the prefs the test wants.</summary>
    public static void Cena(string nome)
    {
        Engine.LoadScene(nome);
    }

    /// <summary>Runs host commands; returns what they printed and what the game logged meanwhile.</summary>
    public static string Rodar(string roteiro)
    {
        TextWriter antes = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            log.Write(Comandos.Rodar(roteiro));
        }
        finally
        {
            Console.SetOut(antes);
        }
        return log.ToString();
    }

    public static GameObject Obj(string nome) { return GameObject.Find(nome); }

    /// <summary>Nobody signed in, as after a sign-in missed at launch.</summary>
    public static void SemLogin() =>
        typeof(LocalUser).GetProperty("authenticated").SetValue(Social.localUser, false);
}
