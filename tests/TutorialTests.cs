/*
 * Plays the Tutorial with EscolhaFase 1: after 1.1 s and a tap, three enemies are walking, and 0.4
 * s later none is while the player stays at the origin. A dash then kills one, whose body stays
 * put through later taps. The tutorial sets PrimeiraVez to 1, and Loading then leads to Fase2.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void Tutorial_enemies_stand_then_chase_and_when_all_die_the_chosen_stage_loads()
    {
        Comum.Novo();
        PlayerPrefs.SetInt("EscolhaFase", 1);
        Comum.Cena("Tutorial");
        var jogador = GameObject.FindGameObjectWithTag("Player");
        var s = Comum.Rodar("wait 1.1\ntap 3 0\nshow");
        // Counts the walking animations in the show output.
        Assert.Equal(3, s.Split("anim Andando").Length - 1);
        s = Comum.Rodar("wait 0.4\nshow");
        Assert.Equal(Vector3.zero, jogador.transform.position);
        Assert.DoesNotContain("Andando", s);
        s = Comum.Rodar("wait 1.5\ntap -4 0\nwait 0.15\nshow");
        Assert.DoesNotContain("camera at (0, 0)", s);
        Assert.Contains("Morte", s);
        var morto = System.Array.Find(GameObject.FindGameObjectsWithTag("Inimigo"), o => o.GetComponent<Animator>().GetBool("Morte"));
        var onde = morto.transform.position;
        s = Comum.Rodar("wait 1\ntap 3 0\nwait 1\ntap -3 0\nwait 1");
        Assert.Equal(onde, morto.transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("PrimeiraVez"));
        s = Comum.Rodar("show\nwait 2\nshow");
        Assert.Contains("scene Loading", s);
        Assert.Contains("scene Fase2", s);
    }
}
