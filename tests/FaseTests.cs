/*
 * Drives the stage scenes through host command scripts (wait, tap, hold, click, focus, show) and
 * checks what show prints, the PlayerPrefs left behind and the player's Animator bools. Arena sets
 * up Fase1 with the chosen prefs and puts enemies, or a death, where a test needs them. Every test
 * starts from Comum.Novo, directly or through Arena.Fase, so nothing carries over from an earlier
 * test. Times count from the scene load: Arena.Fase already spends 0.1 s, so a later "wait 2.9"
 * ends just as the 3 s countdown does.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>What the stage tests share: the scene's controller and player, enemies put where a test needs them.</summary>
static class Arena
{
    /// <summary>
    /// Looked up on the main camera at each use, so after a restart it gives whatever controller
    /// the current scene holds.
    /// </summary>
    public static ControleJogoScript Controle => Camera.main.GetComponent<ControleJogoScript>();
    public static GameObject Player => Controle.player;
    public static Animator Anim(GameObject o) => o.GetComponent<Animator>();
    /// <summary>
    /// The Animator's Morte bool stands for death in these tests, and the tests expect a revive to
    /// clear it.
    /// </summary>
    public static bool Morto => Anim(Player).GetBool("Morte");

    /// <summary>Fase1 with the character and prefs given, 0.1 s into its 3 s countdown.</summary>
    public static void Fase(int per = 0, int semente = 1, params (string, int)[] prefs)
    {
        // Novo comes first because it empties the prefs; the character and prefs are set after it
        // and before the scene starts, so the stage sees them.
        Comum.Novo(semente);
        PlayerPrefs.SetInt("EscolhaPlayer", per);
        foreach (var (k, v) in prefs) PlayerPrefs.SetInt(k, v);
        Comum.Cena("Fase1");
        Comum.Rodar("wait 0.1");
    }

    /// <summary>An enemy of listaInimigo[tipo] at (x, y), sent by door `porta`.</summary>
    public static GameObject Inimigo(int tipo, float x, float y, int porta = 5)
    {
        // Doors are objects named Porta plus a number. The prefab comes from that door's list, and
        // index 0 is the Inimigo1 that Morrer relies on.
        var s = Comum.Obj("Porta" + porta).GetComponent<SpawnadorScript>();
        var e = Object.Instantiate(s.listaInimigo[tipo], new Vector3(x, y, 0), Quaternion.identity);
        // spawnador gets the door's GameObject, not its SpawnadorScript.
        e.GetComponent<InimigoBaseScript>().spawnador = s.gameObject;
        return e;
    }

    /// <summary>An Inimigo1 against the player: its touch kills a player who is not dashing.</summary>
    public static void Morrer()
    {
        var p = Player.transform.position;
        // Half a unit to the right on the player's row: a player at (2, 1) gets the enemy at (2.5,
        // 1). The 0.05 s wait lets the touch land.
        Inimigo(0, p.x + 0.5f, p.y);
        Comum.Rodar("wait 0.05");
    }

    /// <summary>
    /// Anything tagged Inimigo counts, not only enemies made through Inimigo.
    /// </summary>
    public static GameObject[] Inimigos() => GameObject.FindGameObjectsWithTag("Inimigo");

    // The clock is private; tests that need a late minute put it there instead of waiting for it.
    public static void Tempo(float t) =>
        typeof(ControleJogoScript).GetField("contTempo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Controle, t);
}

public class FaseTests
{
    [Fact]
    public void Stage_makes_the_chosen_character_shows_records_and_counts_after_the_countdown()
    {
        Comum.Novo();
        foreach (var (k, v) in new[] { ("EscolhaPlayer", 7), ("EscolhaFase", 2), ("RecordPontos", 120), ("RecordTempo", 33), ("coins", 50) })
            PlayerPrefs.SetInt(k, v);
        Comum.Cena("Fase3");
        // Moving spawnador before the first wait is what the test expects to place the player at
        // (1, -1).
        Comum.Obj("spawnador").transform.position = new Vector3(1, -1, 0);
        // At 1.6 s the countdown is still running, so score, clock and pause button show at half
        // alpha.
        var s = Comum.Rodar("wait 1.6\nshow");
        Assert.Contains("Personagem7(Clone): sprite personagem7 a=1 | at (1, -1)", s);
        Assert.Contains("textoRecordPontos: text \"120\"", s);
        Assert.Contains("textoRecordTempo: text \"33\"", s);
        Assert.Contains("textoCoins: text \"50\"", s);
        Assert.Contains("textoScore: text \"0\" a=0.5", s);
        Assert.Contains("textoTempo: text \"0\" a=0.5", s);
        Assert.Contains("ButtonPause: image ButtonPause a=0.5", s);
        Assert.Contains("audio musicSound: clip musica3_fase", s);
        // At 5.6 s, which is 2.6 s past the 3 s countdown, the clock reads 2 at full alpha,
        // counting whole seconds only.
        s = Comum.Rodar("wait 4\nshow");
        Assert.Contains("textoTempo: text \"2\" a=1", s);
    }

    [Fact]
    public void Tap_dashes_to_the_point_with_smoke_and_hold_walks_toward_the_finger()
    {
        Arena.Fase();
        // A tap at (3, 0) starts the Atack dash facing 90 degrees with smoke. The smoke is gone
        // 0.95 s after the tap, and by 1.05 s the dash is over with x between 2.9 and 3.
        var s = Comum.Rodar("tap 3 0\nwait 0.3\nshow");
        Assert.Contains("anim Atack Virado_90g", s);
        Assert.Contains("fumaca(Clone)", s);
        s = Comum.Rodar("wait 0.65\nshow");
        Assert.DoesNotContain("fumaca(Clone)", s);
        Comum.Rodar("wait 0.1");
        Assert.False(Arena.Anim(Arena.Player).GetBool("Atack"));
        Assert.InRange(Arena.Player.transform.position.x, 2.9f, 3f);
        s = Comum.Rodar("hold -3 0.5 1\nshow");
        // 0.8 s of walking at 60 % of speed 4, after the 0.2 s that tell a hold from a tap.
        Assert.InRange(Arena.Player.transform.position.x, 3 - 0.85f * 2.4f, 3 - 0.75f * 2.4f);
        // Walking left flips the sprite and sets Virado_270g.
        Assert.Contains("sprite personagem0 a=1 flipX", s);
        Assert.True(Arena.Anim(Arena.Player).GetBool("Virado_270g"));
    }

    /// <summary>
    /// The first tap is at (2, 0). A tap at (2, 2) 0.3 s later, 2 units away, gives the Atack2 dash
    /// up past y 1.5. A tap at (2, 0.5), only 0.5 away, does not, and neither does (2, 2) after
    /// just 0.1 s.
    /// </summary>
    [Theory]
    [InlineData(0.3f, 2, 2, true)]
    [InlineData(0.3f, 2, 0.5f, false)]
    [InlineData(0.1f, 2, 2, false)]
    public void Second_dash_needs_a_release_far_from_the_first_tap_after_0_2_s(float apos, float x, float y, bool segundo)
    {
        Arena.Fase(3);
        Comum.Rodar($"tap 2 0\nwait {apos}\ntap {x} {y}\nwait 0.8");
        Assert.Equal(segundo, Arena.Anim(Arena.Player).GetBool("Atack2"));
        Assert.Equal(segundo, Arena.Player.transform.position.y > 1.5f);
    }

    [Fact]
    public void Pause_opens_the_panel_and_stops_clock_and_enemies_until_resume()
    {
        Arena.Fase();
        // At 4.9 s the pause button is fully shown, so the click opens the panel while both revive
        // buttons stay disabled at half alpha.
        var s = Comum.Rodar("wait 4.9\nclick ButtonPause\nwait 1\nshow");
        Assert.Contains("textosMenuPause: image img_pause", s);
        Assert.Contains("MoedaporVida: image MoedaporVida a=0.5 | button disabled", s);
        Assert.Contains("ShowRewardedAd: image ShowRewardedAd a=0.5 | button disabled", s);
        // The trailing newline checks that interactable ends the line.
        Assert.Contains("ButtonResume: image resume a=1 | button enabled interactable\n", s);
        // The enemy's place is taken while paused. After a tap and 1 s, neither the enemy nor the
        // player at (0, 0) has moved, and the clock still reads 1, from 4.9 - 3 = 1.9.
        var inimigo = Arena.Inimigos()[0].transform.position;
        var t = Comum.Rodar("tap 3 0\nwait 1\nshow");
        Assert.Equal(inimigo, Arena.Inimigos()[0].transform.position);
        Assert.Contains("personagem0 a=1 | at (0, 0)", t);
        Assert.Contains("textoTempo: text \"1\"", t);
        // 0.7 s after resume the panel is gone, and 0.5 s later the enemy has moved.
        s = Comum.Rodar("click ButtonResume\nwait 0.7\nshow");
        Assert.DoesNotContain("painelMenu", s);
        Assert.Contains("ButtonPause: image ButtonPause a=1 | button enabled", s);
        Comum.Rodar("wait 0.5");
        Assert.NotEqual(inimigo, Arena.Inimigos()[0].transform.position);
        // Losing focus pauses the stage just as the button does.
        s = Comum.Rodar("focus off\nwait 0.1\nshow");
        Assert.Contains("textosMenuPause: image img_pause", s);
    }

    [Fact]
    public void Pause_is_refused_until_the_button_is_fully_shown()
    {
        Arena.Fase();
        // With the 0.1 s already spent, the click at 1.1 s and the focus loss are both refused,
        // and so is the click at 2.8 s.
        var s = Comum.Rodar("wait 1\nclick ButtonPause\nfocus off\nwait 1.7\nclick ButtonPause\nwait 0.1\nshow");
        Assert.DoesNotContain("painelMenu", s);
        // At 3.2 s, past the 3 s countdown, the click opens the panel.
        s = Comum.Rodar("wait 0.3\nclick ButtonPause\nwait 0.1\nshow");
        Assert.Contains("painelMenu", s);
    }

    [Fact]
    public void Death_opens_the_panel_then_saves_and_reports_the_new_record_and_resume_restarts()
    {
        // The record is 5 and there are 7 coins. From 3.0 s a dash to (3, 0) runs through the
        // enemy at (1.5, 0), which the test expects to give 10 points and one coin.
        Arena.Fase(0, 1, ("RecordPontos", 5), ("coins", 7));
        Comum.Rodar("wait 2.9");
        Arena.Inimigo(0, 1.5f, 0);
        Comum.Rodar("tap 3 0\nwait 1.5");
        Arena.Morrer();
        // Right after death the panel shows restart and the new-record image, and QtdMorreu is 1.
        // RecordPontos still holds 5, because the record is saved only later.
        var s = Comum.Rodar("show");
        Assert.Contains("ButtonResume: image restart", s);
        Assert.Contains("textosMenuPause: image img_newrecord", s);
        Assert.Equal(1, PlayerPrefs.GetInt("QtdMorreu"));
        Assert.Equal(5, PlayerPrefs.GetInt("RecordPontos"));
        // 1.6 s on, score 10 and time 1 go to the leaderboards and the prefs, and coins read 8.
        s = Comum.Rodar("wait 1.6\nshow");
        Assert.Contains("Social: score 10 to LEADERBOARD_PONTOS_ID", s);
        Assert.Contains("Social: score 1 to LEADERBOARD_TEMPO_ID", s);
        Assert.Contains("textoRecordPontos: text \"10\"", s);
        Assert.Contains("textoRecordTempo: text \"1\"", s);
        Assert.Equal((10, 1, 8), (PlayerPrefs.GetInt("RecordPontos"), PlayerPrefs.GetInt("RecordTempo"), PlayerPrefs.GetInt("coins")));
        // Resume now restarts the run: the player is back at (0, 0) with score 0, and the coins
        // stay at 8.
        s = Comum.Rodar("click ButtonResume\nwait 0.1\nshow");
        Assert.Contains("Personagem0(Clone): sprite personagem0 a=1 | at (0, 0)", s);
        Assert.Contains("textoScore: text \"0\"", s);
        Assert.Contains("textoCoins: text \"8\"", s);
        Assert.False(Arena.Morto);
    }

    // A run that only equals the record's whole second beats nothing.
    [Theory]
    [InlineData(100, 50, 0f)]
    [InlineData(0, 3, 3.5f)]
    public void A_lower_score_keeps_the_records_and_menu_leaves_the_stage(int recordPontos, int recordTempo, float tempo)
    {
        // In the first case, score 0 and time 0 stay under 100 and 50. In the second, score 0 only
        // equals record 0, and 3.5 s counts as 3 whole seconds, equal to the record 3.
        Arena.Fase(0, 1, ("RecordPontos", recordPontos), ("RecordTempo", recordTempo));
        Arena.Tempo(tempo);
        Arena.Morrer();
        var s = Comum.Rodar("show\nwait 1.6");
        Assert.Contains("textosMenuPause: image img_Dead", s);
        Assert.DoesNotContain("Social: score", s);
        Assert.Equal((recordPontos, recordTempo), (PlayerPrefs.GetInt("RecordPontos"), PlayerPrefs.GetInt("RecordTempo")));
        // ButtonMenu goes to Loading at once and to Menu within 2 s.
        s = Comum.Rodar("click ButtonMenu\nwait 0.1\nshow\nwait 2\nshow");
        Assert.Contains("scene Loading", s);
        Assert.Contains("scene Menu", s);
    }

    [Fact]
    public void Records_report_the_achievements_they_reach_and_retry_a_missed_sign_in()
    {
        Arena.Fase();
        // 1000 points and 120.5 s reach the 500 and 1000 point achievements and the 60 and 120 s
        // ones, but not 2000 or 240.
        Arena.Controle.RecebePontos(1000);
        Arena.Tempo(120.5f);
        // With nobody signed in, the achievements are still reported, and then a sign-in is tried.
        Comum.SemLogin();
        Arena.Morrer();
        var s = Comum.Rodar("wait 1.6");
        foreach (var a in new[] { "PONTOS_500", "PONTOS_1000", "TEMPO_60", "TEMPO_120" })
            Assert.Contains($"Social: achievement ACHIEVEMENT_{a}_ID 100 (not signed in)", s);
        Assert.DoesNotContain("PONTOS_2000", s);
        Assert.DoesNotContain("TEMPO_240", s);
        Assert.Contains("Social: signed in", s);
        // The time record keeps whole seconds, so 120.5 becomes 120.
        Assert.Equal((1000, 120), (PlayerPrefs.GetInt("RecordPontos"), PlayerPrefs.GetInt("RecordTempo")));
    }

    [Fact]
    public void Coin_revive_takes_200_explodes_the_enemies_and_gives_control_back()
    {
        Arena.Fase(0, 1, ("coins", 250));
        // After the countdown the player dashes to (2, 1), and a second enemy is placed far off at
        // (-5, 2) so the revive's blast can be seen to reach it.
        Comum.Rodar("wait 3\ntap 2 1\nwait 1.1");
        var longe = Arena.Inimigo(0, -5, 2);
        Arena.Morrer();
        // 1.6 s after death the camera shows size 2.
        Assert.Contains("size 2", Comum.Rodar("wait 1.6\nshow"));
        // Paying 200 of 250 coins shows the revive effect. It then leaves 50 coins, the camera
        // back at (0, 0) with size 5, and the pause button enabled.
        var s = Comum.Rodar("click MoedaporVida\nwait 1.6\nshow");
        Assert.Contains("renaceno(Clone)", s);
        s = Comum.Rodar("wait 1\nshow");
        Assert.False(Arena.Morto);
        Assert.Contains("textoCoins: text \"50\"", s);
        Assert.Contains("camera at (0, 0) size 5", s);
        Assert.Contains("ButtonPause: image ButtonPause a=1 | button enabled", s);
        // Even the far enemy gets Explosao and Morte, and Inimigo1 pieces appear.
        Assert.True(Arena.Anim(longe).GetBool("Explosao") && Arena.Anim(longe).GetBool("Morte"));
        Assert.Contains("Inimigo1_braco1(Clone)", s);
        // A tap to (-3, 0) moves the player past x -2, which shows control is back.
        Comum.Rodar("tap -3 0\nwait 1");
        Assert.True(Arena.Player.transform.position.x < -2);
    }

    [Fact]
    public void Revive_needs_200_coins_and_comes_once_a_run()
    {
        Arena.Fase(0, 1, ("coins", 199));
        Arena.Morrer();
        // With 199 coins the coin revive fails with the naoPodeClicar sound, and the coins stay at
        // 199.
        var s = Comum.Rodar("wait 1.6\nclick MoedaporVida\nwait 3\nshow");
        Assert.True(Arena.Morto);
        Assert.Contains("textoCoins: text \"199\"", s);
        Assert.Contains("audio efxSounds: clip naoPodeClicar", s);
        // The rewarded ad revives the player instead.
        s = Comum.Rodar("click ShowRewardedAd\nwait 3");
        Assert.Contains("Unity Ads: showing ad rewardedVideo", s);
        Assert.False(Arena.Morto);
        Arena.Morrer();
        // After one revive both revive buttons are disabled, so the second death stands.
        s = Comum.Rodar("wait 1.6\nclick MoedaporVida\nclick ShowRewardedAd\nshow");
        Assert.Contains("click MoedaporVida: can't be pressed (disabled)", s);
        Assert.Contains("click ShowRewardedAd: can't be pressed (disabled)", s);
        Assert.Contains("MoedaporVida: image MoedaporVida a=0.5", s);
        Assert.True(Arena.Morto);
    }

    [Fact]
    public void A_heart_character_revives_once_by_itself()
    {
        Arena.Fase(11);
        Arena.Morrer();
        // Character 11 revives by itself about 3.3 s after death with renascenoUni and switches to
        // the personagem11_2 controller; its second death stays.
        var s = Comum.Rodar("wait 3.3\nshow");
        Assert.Contains("renascenoUni(Clone)", s);
        Comum.Rodar("wait 1.1");
        Assert.False(Arena.Morto);
        Assert.Equal("personagem11_2", Arena.Anim(Arena.Player).runtimeAnimatorController.name);
        Arena.Morrer();
        Comum.Rodar("wait 4");
        Assert.True(Arena.Morto);
    }

    [Fact]
    public void Sixth_death_shows_an_interstitial_and_restarts_the_count()
    {
        Arena.Fase(0, 1, ("QtdMorreu", 5));
        Arena.Morrer();
        // QtdMorreu 5 makes this the sixth death, yet no ad shows within the first second.
        var s = Comum.Rodar("wait 1");
        Assert.DoesNotContain("Unity Ads", s);
        // In the next 1.6 s exactly one default interstitial shows, and the count goes back to 0.
        s = Comum.Rodar("wait 0.6\nwait 1");
        Assert.Single(s.Split('\n'), l => l.StartsWith("Unity Ads: showing ad (default)"));
        Assert.Equal(0, PlayerPrefs.GetInt("QtdMorreu"));
    }

    [Theory]
    [InlineData(1, 5, 0)]
    [InlineData(0, 4, 0)]
    [InlineData(0, 5, 11)]
    public void No_interstitial_after_removing_ads_before_six_deaths_or_for_a_heart(int tirou, int qtd, int per)
    {
        // The three cases are: ads removed; only the fifth death; character 11 on a sixth death.
        // None shows an ad within 2 s, and none resets the count.
        Arena.Fase(per, 1, ("TirouADS", tirou), ("QtdMorreu", qtd));
        Arena.Morrer();
        Assert.DoesNotContain("Unity Ads", Comum.Rodar("wait 2"));
        Assert.NotEqual(0, PlayerPrefs.GetInt("QtdMorreu"));
    }
}
