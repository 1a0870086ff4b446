/*
 * Drives enemy behaviour through the Arena and Comum helpers and the script runner. Each test
 * builds a stage, places enemies by type index and position, and advances time with waits or
 * single frames. It then checks the player's death flag, animator booleans, objects found by name
 * and the text printed by show. Portas reports which doors sent the live enemies, and Esperar
 * polls frame by frame for a condition. Waits add up within a test, so moving one shifts every
 * later check.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InimigosTests
{
    /// <summary>
    /// Takes each live enemy's door name and drops its first five characters, the length of
    /// "Porta", so "Porta3" gives "3". It then sorts and comma-joins them; with no enemies the
    /// result is an empty string.
    /// </summary>
    static string Portas() => string.Join(",", Arena.Inimigos()
        .Select(o => o.GetComponent<InimigoBaseScript>().spawnador.name.Substring(5)).OrderBy(n => n));

    /// <summary>
    /// Runs frames until the condition holds and gives up silently after 600. A condition that
    /// never comes true does not fail here, so the following assert must catch it.
    /// </summary>
    static void Esperar(System.Func<bool> ate)
    {
        for (int n = 0; n < 600 && !ate(); n++) Engine.RunFrame();
    }

    [Fact]
    public void Dash_kills_scores_by_kill_count_pays_coins_and_the_body_fades_then_its_door_sends_another()
    {
        Arena.Fase(1);
        var a = Arena.Inimigo(0, 0.3f, 1.2f, 0);
        var b = Arena.Inimigo(0, 0.5f, 2.1f, 1);
        // The tap at (0.65, 2.6) lies past both enemies at (0.3, 1.2) and (0.5, 2.1), so one dash
        // passes through both. The x2 multiplier and the two heads show both kills came from that
        // single dash.
        var s = Comum.Rodar("tap 0.65 2.6\nwait 0.2\nshow");
        Assert.DoesNotContain("camera at (0, 0)", s);
        Assert.Contains("multiplicador(Clone): sprite x2", s);
        Assert.Equal(2, s.Split('\n').Count(l => l.StartsWith("Inimigo1_cabeca(Clone)")));
        Assert.Contains("sangue(Clone)", s);
        Assert.Contains("textoScore: text \"30\"", s);
        Assert.Contains("textoCoins: text \"6\"", s);
        Assert.True(Arena.Anim(a).GetBool("Morte") && Arena.Anim(b).GetBool("Morte"));
        Comum.Rodar("wait 1.5");
        // The blood pool is sampled 1.5 s after the kills and again 2.9 s later, when it must be
        // larger and the bodies half faded (alpha 0.3 to 0.7). 0.65 s after that, both bodies are
        // gone.
        var poca = GameObject.Find("pocaSangue(Clone)").transform.localScale.x;
        Comum.Rodar("wait 2.9");
        Assert.True(GameObject.Find("pocaSangue(Clone)").transform.localScale.x > poca);
        Assert.InRange(a.GetComponent<SpriteRenderer>().color.a, 0.3f, 0.7f);
        Comum.Rodar("wait 0.65");
        // Unity's bool conversion treats a destroyed object as false, so this passes only once
        // both enemies are destroyed.
        Assert.False(a || b);
        // Doors 0 and 1 sent their own enemies when the clock started; each body gone frees its door for one more.
        Comum.Rodar("wait 1.25");
        // Each door appears once per live enemy, so "0,0,1,1" means two enemies from door 0 and
        // two from door 1.
        Assert.Equal("0,0,1,1", Portas());
    }

    [Fact]
    public void Doors_open_by_time()
    {
        Arena.Fase();
        // An untouchable player keeps the clock running while the doors are watched.
        Arena.Player.GetComponent<CircleCollider2D>().enabled = false;
        // No door has sent an enemy at 4 s. Doors 0 and 1 have by 4.35 s, and doors 0 to 3 by 9.35
        // s.
        Comum.Rodar("wait 4");
        Assert.Equal("", Portas());
        Comum.Rodar("wait 0.35");
        Assert.Equal("0,1", Portas());
        Comum.Rodar("wait 5");
        Assert.Equal("0,1,2,3", Portas());
    }

    [Theory]
    [InlineData(8f, 0, "0")]
    [InlineData(33f, 0, "01")]
    [InlineData(50f, 0, "012")]
    [InlineData(70f, 0, "0123")]
    [InlineData(70f, 3, "012")]
    public void Door_picks_the_type_by_time_and_caps_the_mages(float t, int magos, string tipos)
    {
        Arena.Fase();
        Arena.Player.GetComponent<CircleCollider2D>().enabled = false;
        Arena.Tempo(t);
        Arena.Controle.contMago = magos;
        // Porta0 to Porta5 are driven by hand: each round destroys every enemy and reports a death
        // to every door. After 1.25 s the doors have sent four replacements when t is 30 or less,
        // and six past it.
        var portas = Enumerable.Range(0, 6).Select(i => Comum.Obj("Porta" + i).GetComponent<SpawnadorScript>()).ToList();
        var vistos = new SortedSet<char>();
        for (int k = 0; k < 4; k++)
        {
            foreach (var o in Arena.Inimigos()) Object.Destroy(o);
            portas.ForEach(p => p.InimigoMorreu(true));
            Comum.Rodar("wait 1.25");
            var novos = Arena.Inimigos();
            Assert.Equal(t > 30 ? 6 : 4, novos.Length);
            foreach (var o in novos)
            {
                // Enemy names begin with the seven characters "Inimigo", so index 7 is the type
                // digit, and subtracting one makes it zero-based: "Inimigo4(Clone)" counts as '3'.
                vistos.Add((char)(o.name[7] - 1));
                if (o.GetComponent<Inimigo4Script>() == null) continue;
                // The mage rises from a hole in the arena, not from its door.
                var p = o.transform.position;
                Assert.True(System.Math.Abs(p.x) <= 5.5f && System.Math.Abs(p.y) <= 2.25f);
                Assert.True(Vector2.Distance(p, Arena.Player.transform.position) >= 1);
                Assert.True(Arena.Anim(o).GetBool("Nascendo"));
            }
        }
        // The sorted set joins into the distinct types seen over four rounds. At t = 70 types 0 to
        // 3 all appear, but with contMago at 3 the mage, type 3, never does.
        Assert.Equal(tipos, string.Concat(vistos));
        if (tipos.Contains('3')) Assert.NotNull(GameObject.Find("buracoChao(Clone)"));
    }

    [Fact]
    public void First_wave_enemy_chases_and_kills_a_standing_player()
    {
        Arena.Fase();
        // A type 0 enemy at (3, 1) walks to the standing player, kills it within 1.5 s and ends
        // less than 0.8 units from the origin.
        var e = Arena.Inimigo(0, 3, 1);
        var s = Comum.Rodar("wait 0.5\nshow");
        Assert.Contains("anim Andando Virado_270g", s);
        Assert.False(Arena.Morto);
        Comum.Rodar("wait 1");
        Assert.True(Arena.Morto);
        Assert.True(Vector2.Distance(e.transform.position, new Vector2()) < 0.8f);
    }

    [Theory]
    [InlineData(1.4f, false)]
    [InlineData(2.6f, true)]
    public void Inimigo1_touch_kills_unless_the_player_dash_is_under_0_7_s(float x, bool morre)
    {
        Arena.Fase();
        Comum.Rodar("tap 0 0");
        // The player dashes in place first. An enemy from 1.4 units arrives while that dash is
        // under 0.7 s old and its touch does not kill; one from 2.6 units arrives later and kills.
        Arena.Inimigo(0, x, 0);
        Comum.Rodar("wait 1");
        Assert.Equal(morre, Arena.Morto);
    }

    [Theory]
    [InlineData(-1f, true)]
    [InlineData(0.7f, false)]
    [InlineData(0.2f, true)]
    [InlineData(-1f, true, 2500f)]
    public void Inimigo3_lunge_kills_unless_the_player_dash_is_under_0_7_s(float dash, bool morre, float tempo = 0)
    {
        Arena.Fase();
        var e = Arena.Inimigo(2, 0.5f, 0);
        Comum.Rodar("wait 0.1");
        Assert.False(Arena.Morto);
        Esperar(() => Arena.Anim(e).GetBool("Atack"));
        if (tempo > 0) Arena.Tempo(tempo);
        // The wind-up lasts 1 s (0.35 s late in a run) and the lunge lands about 0.1 s later; a tap on the spot dashes in place.
        if (dash >= 0) Comum.Rodar($"wait {dash}\ntap 0 0");
        Comum.Rodar("wait 1.5");
        Assert.Equal(morre, Arena.Morto);
    }

    [Fact]
    public void A_coin_revive_after_an_Inimigo3_lunge_kill_keeps_the_player_alive()
    {
        Arena.Fase(0, 1, ("coins", 250));
        var e = Arena.Inimigo(2, 0.5f, 0);
        Esperar(() => Arena.Morto);
        // One frame on, the revive ends on a frame whose fixed step comes before the body's Update.
        Engine.RunFrame();
        // The paid revive through MoedaporVida, with 250 coins saved beforehand, must leave the
        // enemy in its Explosao animation and the player alive 3 s on.
        Comum.Rodar("wait 1.6\nclick MoedaporVida\nwait 3");
        Assert.True(Arena.Anim(e).GetBool("Explosao"));
        Assert.False(Arena.Morto);
    }

    [Fact]
    public void Archer_shoots_an_arrow_whose_rear_kills_and_a_wall_breaks_it()
    {
        Arena.Fase(0, 14);
        Arena.Inimigo(1, -5, 0);
        Esperar(() => GameObject.Find("flecha(Clone)") != null);
        var flecha = GameObject.Find("flecha(Clone)");
        Esperar(() => Arena.Morto);
        Assert.True(Arena.Morto);
        Comum.Rodar("wait 0.1");
        // The arrow still exists 0.1 s after the kill, so it keeps flying until a wall destroys
        // it, leaving wood particles and the wall-hit clip.
        Assert.True(flecha);
        Esperar(() => !flecha);
        var s = Comum.Rodar("show");
        Assert.Contains("particula_Madeira(Clone)", s);
        Assert.Contains("audio flechaSound: clip bateParedeSound", s);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void Mage_spell_kills_a_player_still_inside_when_it_goes_off(bool foge, bool morre)
    {
        Arena.Fase(0, 14);
        Arena.Inimigo(3, -3, -1);
        Esperar(() => GameObject.Find("poder(Clone)") != null);
        // Once the spell appears, a tap toward (4, 0) dashes the player out before it goes off
        // within 1.6 s; without the tap the player is still inside and dies.
        if (foge) Comum.Rodar("tap 4 0");
        Comum.Rodar("wait 1.6");
        Assert.Equal(morre, Arena.Morto);
    }
}
