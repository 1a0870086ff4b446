// Host (the engine's part): starts the game as the phone does, then reads commands until the input ends.
using System;
using UnityEngine;

Cenas.Registrar();
Engine.LoadScene("Logo");
string linha;
while ((linha = Console.ReadLine()) != null)
    Comandos.Executar(linha, Console.Out);
