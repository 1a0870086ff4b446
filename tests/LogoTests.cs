/*
 * Covers start-up from the Logo scene: the logo's alpha fade and frame-rate setting, and the
 * preference keys seeded on a first launch while saved ones are kept. It also covers the
 * DataScript statics and the PontosScript array loaded from those keys, and the Loading scene's
 * tip, animated handle and hand-off. Each test starts from Comum.Novo, loads a scene by name,
 * advances engine time and reads back the active scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The logo, the first launch's defaults and the loading screen.
public class LogoTests
{
    static string Cena() => SceneManager.GetActiveScene().name;
    static T Parte<T>(string nome) where T : Component => Engine.Objects.First(o => o.name == nome).GetComponent<T>();

    [Fact]
    public void Logo_fades_in_and_out_then_the_menu_loads()
    {
        Comum.Novo();
        // Set to -1 first, so reading back 60 proves the logo scene set it.
        Application.targetFrameRate = -1;
        Comum.Cena("Logo");
        var logo = Parte<Image>("logo");
        // The logo is at half alpha at 0.5 s, full at 2.5 s and half again at 4.5 s. The scene is
        // still Logo at 4.9 s, Loading at 5 s and Menu at 7 s.
        Engine.Run(0.5f);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0.5, logo.color.a, 0.02);
        Engine.Run(2f);
        Assert.Equal(1, logo.color.a, 0.02);
        Engine.Run(2f);
        Assert.Equal(0.5, logo.color.a, 0.02);
        Engine.Run(0.4f);
        Assert.Equal("Logo", Cena());
        Engine.Run(0.1f);
        Assert.Equal("Loading", Cena());
        Engine.Run(2f);
        Assert.Equal("Menu", Cena());
    }

    [Fact]
    public void First_launch_seeds_the_defaults()
    {
        Comum.Novo();
        Comum.Cena("Logo");
        var padrao = new Dictionary<string, int> { ["coins"] = 0, ["TirouADS"] = 0, ["TemSom"] = 1, ["QtdMorreu"] = 0, ["Lingua"] = 0, ["EscolhaPlayer"] = 0, ["EscolhaFase"] = 0 };
        // GetInt with -1 as the default tells an unset key apart from a stored 0.
        foreach (var par in padrao) Assert.Equal(par.Value, PlayerPrefs.GetInt(par.Key, -1));
        for (int i = 0; i < 17; i++)
            Assert.Equal(i == 0 || i == 5 || i == 6 ? 1 : 0, PlayerPrefs.GetInt("perComprado" + i, -1));
        Assert.False(PlayerPrefs.HasKey("RecordPontos"));
        Assert.Equal(0, DataScript.pontos);
    }

    [Fact]
    public void Saved_prefs_are_kept_and_the_records_loaded()
    {
        Comum.Novo();
        var salvo = new Dictionary<string, int> { ["coins"] = 300, ["TemSom"] = 0, ["Lingua"] = 1, ["EscolhaFase"] = 3, ["EscolhaPlayer"] = 2, ["perComprado0"] = 0, ["perComprado2"] = 1, ["RecordPontos"] = 50, ["RecordTempo"] = 70 };
        foreach (var par in salvo) PlayerPrefs.SetInt(par.Key, par.Value);
        Comum.Cena("Logo");
        // Keys already present keep their values, a missing one such as TirouADS is still seeded,
        // and the records and choices land in the DataScript statics.
        foreach (var par in salvo) Assert.Equal(par.Value, PlayerPrefs.GetInt(par.Key));
        Assert.Equal(0, PlayerPrefs.GetInt("TirouADS", -1));
        var comprados = Parte<PontosScript>("DADOS").perComprado;
        Assert.Equal(0, comprados[0]);
        Assert.Equal(1, comprados[2]);
        Assert.Equal((50, 70, 300, 3, 2), (DataScript.pontos, DataScript.tempo, DataScript.coins, DataScript.escolhaFase, DataScript.escolhaPersonagem));
    }

    [Fact]
    public void Loading_shows_a_tip_cycles_the_handle_then_loads_the_scene()
    {
        Comum.Novo(3);
        PlayerPrefs.SetInt("Lingua", 1);
        Comum.Cena("Logo");
        Engine.Run(5f);
        Assert.Equal("Loading", Cena());
        Assert.Equal("O CORAÇÃO, NA TELA DE SELEÇÃO DE PERSONAGENS, INDICA SE O PERSONAGEM PODE REVIVER OU NÃO.", Parte<Text>("textDicaLoading").text);
        var handle = Parte<Image>("handleLoading");
        var quadros = new List<string>();
        for (int f = 0; f < 60; f++)
        {
            quadros.Add(handle.sprite.name);
            Engine.RunFrame();
        }
        // Keeps only the frames where the sprite changed, with their indices. The first is the
        // handle's initial sprite, and the set prefix is the first seven characters of the first
        // change. The cycle must then run 0, 1, 2, 3 and back to 0, changing every 10 or 11
        // frames.
        var trocas = quadros.Select((n, i) => (n, i)).Where(q => q.i == 0 || quadros[q.i - 1] != q.n).ToList();
        string conjunto = trocas[1].n.Substring(0, 7);
        Assert.Equal(new[] { "handleLoading", conjunto + "0", conjunto + "1", conjunto + "2", conjunto + "3", conjunto + "0" }, trocas.Select(t => t.n));
        for (int t = 2; t < trocas.Count; t++) Assert.InRange(trocas[t].i - trocas[t - 1].i, 10, 11);
        Engine.Run(1.1f);
        Assert.Equal("Menu", Cena());
    }

    [Fact]
    public void A_second_LoadScene_during_a_load_does_nothing()
    {
        Comum.Novo();
        Comum.Cena("Menu");
        var dados = Parte<DataScript>("DADOS");
        // The Tutorial request made one frame into the Fase1 load is dropped, so Fase1 is still
        // active after 4.2 s; a request made after that load completes is obeyed.
        dados.LoadScene("Fase1");
        Engine.RunFrame();
        dados.LoadScene("Tutorial");
        Engine.Run(2.1f);
        Assert.Equal("Fase1", Cena());
        Engine.Run(2.1f);
        Assert.Equal("Fase1", Cena());
        dados.LoadScene("Menu");
        Engine.Run(2.1f);
        Assert.Equal("Menu", Cena());
    }
}
