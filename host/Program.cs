// Host (the engine's part): starts the game as the phone does, then reads commands until the input ends.
using System;
using System.IO;
using UnityEngine;

Cenas.Registrar();
// `-- FILE`: the prefs kept on the device between launches, written back when the app quits.
string arquivo = args.Length > 0 ? args[0] : null;
if (arquivo != null && File.Exists(arquivo))
    foreach (var par in File.ReadAllLines(arquivo))
    {
        var chaveValor = par.Split('=');
        if (chaveValor.Length > 1) PlayerPrefs.SetInt(chaveValor[0].Trim(), int.Parse(chaveValor[1]));
    }
Engine.LoadScene("Logo");
string linha;
while ((linha = Console.ReadLine()) != null)
    Comandos.Executar(linha, Console.Out);
if (arquivo != null)
    using (var saida = File.CreateText(arquivo))
        Comandos.Executar("prefs", saida);
