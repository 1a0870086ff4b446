/*
 * Drives the Menu scene with scripted clicks and waits, then reads preferences, DataScript
 * statics, UI texts, images, colors, positions and the shared audio manager. Menu prepares a run
 * with the given prefs plus one frame of updates. Rodar fails any script whose output reports a
 * refused click or an error, so an ignored click cannot pass a check expecting no change. Several
 * tests rely on characters 0, 5 and 6 being owned without a purchase, and panel moves need the
 * 1.05 s waits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menu as the host sets it up, driven by clicks.
public class MenuTests
{
    static GameObject Objeto(string nome) => Engine.Objects.First(o => o.name == nome);
    static string Texto(string nome) => Objeto(nome).GetComponent<Text>().text;
    static Image Imagem(string nome) => Objeto(nome).GetComponent<Image>();
    static int Pref(string chave) => PlayerPrefs.GetInt(chave);
    static string Cena() => SceneManager.GetActiveScene().name;
    static AudioMananger Som => AudioMananger.instancieAudioMananger;
    static readonly Color Verde = new Color(0, 1, 0, 1), Amarelo = new Color(1, 1, 0, 1);

    /// <summary>
    /// Prefs are written after the reset and before the scene loads, so the scene's start-up reads
    /// them; the extra frame lets the first updates run before any check.
    /// </summary>
    static void Menu(params (string chave, int valor)[] prefs)
    {
        Comum.Novo();
        foreach (var p in prefs) PlayerPrefs.SetInt(p.chave, p.valor);
        Comum.Cena("Menu");
        Engine.RunFrame();
    }

    /// <summary>Every click must reach its button: a refused click would pass the checks that expect nothing to happen.</summary>
    static string Rodar(string roteiro)
    {
        string saida = Comum.Rodar(roteiro);
        Assert.DoesNotContain("can't be pressed", saida);
        Assert.DoesNotContain("error", saida);
        return saida;
    }

    /// <summary>
    /// Only the x coordinate is compared, within 0.5 units.
    /// </summary>
    static void NoMarcador(string objeto, string marcador) =>
        Assert.Equal(Objeto(marcador).transform.position.x, Objeto(objeto).transform.position.x, 0.5);

    [Fact]
    public void Panel_buttons_slide_the_menu_to_their_panel()
    {
        Menu();
        var paineis = new[] { "painelInicio", "painelPer", "painelFase", "painelInfo", "painelConfig" };
        var passos = new[] {
            ("SelectPlayer", "painelPer", "posicaoParaEscolhaPlayer"), ("Voltar", "painelInicio", "posicaoInicial"),
            ("SelectFase", "painelFase", "posicaoParaEscolherFase"), ("VoltarSelectPlayer", "painelPer", "posicaoParaEscolhaPlayer"),
            ("Voltar", "painelInicio", "posicaoInicial"), ("SelectInfo", "painelInfo", "posicaoParaInfo"),
            ("Voltar", "painelInicio", "posicaoInicial"), ("SelectConfig", "painelConfig", "posicaoPainelConfig") };
        // After each button and a 1.05 s slide, painelMenu sits at that panel's marker and only
        // that panel is active. Voltar returns to the start panel; VoltarSelectPlayer goes from
        // the stage panel back to the character panel.
        foreach (var (botao, painel, marcador) in passos)
        {
            Rodar($"click {botao}\nwait 1.05");
            NoMarcador("painelMenu", marcador);
            foreach (var p in paineis) Assert.Equal(p == painel, Objeto(p).activeInHierarchy);
        }
    }

    [Fact]
    public void Clicks_during_a_slide_do_nothing()
    {
        Menu();
        // At 0.7 s the slide is still running, so ButtonProximo and Voltar are ignored: the
        // character stays personagem0 and the menu still ends on the character panel. Once it
        // settles, the same button works.
        Rodar("click SelectPlayer\nwait 0.7\nclick ButtonProximo\nclick Voltar\nwait 1");
        Assert.Equal("personagem0", Imagem("imagePersonagem").sprite.name);
        NoMarcador("painelMenu", "posicaoParaEscolhaPlayer");
        Assert.True(Objeto("painelPer").activeInHierarchy);
        Assert.False(Objeto("painelInicio").activeInHierarchy);
        Rodar("click ButtonProximo");
        Assert.Equal("personagem1", Imagem("imagePersonagem").sprite.name);
    }

    [Fact]
    public void A_character_costs_the_price_its_text_shows_and_the_last_is_coming_soon()
    {
        Menu(("coins", 600));
        // Character 1 is shown as unowned, with its price text and a yellow frame.
        Rodar("click SelectPlayer\nwait 1.05\nclick ButtonProximo");
        Assert.Equal("personagem1", Imagem("imagePersonagem").sprite.name);
        Assert.Equal("NEED 500 COINS TO BUY.", Texto("textoPersonagem"));
        Assert.Equal(Amarelo, Imagem("quadroPer").color);
        Rodar("click ButtonSelecionar\nwait 0.05");
        // Buying takes 500 of the 600 coins in both the pref and the static, marks the character
        // owned and chooses it. By 0.05 s later the coin label, purchase sound and green frame
        // have followed.
        Assert.Equal((100, 100, 1, 1), (Pref("coins"), DataScript.coins, Pref("perComprado1"), Pref("EscolhaPlayer")));
        Assert.Equal("100", Texto("coins"));
        Assert.Equal("compraSound", Som.efxSounds.clip.name);
        Assert.DoesNotMatch("NEED", Texto("textoPersonagem"));
        Assert.Equal(Verde, Imagem("quadroPer").color);
        Assert.Equal(new float[] { 1, 0, 0, 0 }, new[] { "moeda", "speed", "atack", "vida" }.Select(s => Objeto(s).GetComponent<Slider>().value));
        // Fifteen more clicks from index 1 reach 16, the coming-soon entry, and Selecionar there
        // charges nothing.
        Rodar(string.Concat(Enumerable.Repeat("click ButtonProximo\n", 15)));
        Assert.Equal("COMING SOON!", Texto("textoPersonagem"));
        Rodar("click ButtonSelecionar");
        Assert.Equal(100, Pref("coins"));
    }

    [Fact]
    public void Too_few_coins_buy_nothing_and_browsing_chooses_only_owned_ones()
    {
        Menu(("coins", 499));
        // Going back from the first entry plays the no-money sound.
        Rodar("click SelectPlayer\nwait 1.05\nclick ButtonAnterior");
        Assert.Equal("semDinheiroSound", Som.efxSounds.clip.name);
        Rodar("click ButtonProximo\nclick ButtonSelecionar");
        Assert.Equal("semDinheiroSound", Som.efxSounds.clip.name);
        // With 499 coins the 500-coin purchase fails: coins, ownership and the choice are
        // unchanged, and the button stays interactable.
        Assert.Equal((499, 0, 0), (Pref("coins"), Pref("perComprado1"), Pref("EscolhaPlayer")));
        Assert.Equal("NEED 500 COINS TO BUY.", Texto("textoPersonagem"));
        Assert.True(Objeto("ButtonSelecionar").GetComponent<Button>().interactable);
        Rodar("click ButtonProximo\nclick ButtonProximo\nclick ButtonProximo\nclick ButtonProximo");
        // Browsing onto owned character 5 chooses it at once and disables Selecionar.
        Assert.Equal((5, 5), (Pref("EscolhaPlayer"), DataScript.escolhaPersonagem));
        Assert.False(Objeto("ButtonSelecionar").GetComponent<Button>().interactable);
        Rodar("click ButtonProximo\nclick ButtonProximo");
        // Index 6 is owned and chosen on the way to 7, which is not owned, so the choice stays 6
        // with a yellow frame. Stepping back shows 6 in green with a faded green button.
        Assert.Equal(6, Pref("EscolhaPlayer"));
        Assert.Equal(Amarelo, Imagem("quadroPer").color);
        Rodar("click ButtonAnterior");
        Assert.Equal(6, Pref("EscolhaPlayer"));
        Assert.Equal(Verde, Imagem("quadroPer").color);
        Assert.Equal(new Color(0, 1, 0, .4f), Imagem("ButtonSelecionar").color);
    }

    [Fact]
    public void The_last_entry_is_never_chosen()
    {
        Menu(("coins", 100000));
        // Sixteen clicks from 0 reach the last entry. Even with coins for anything, Selecionar
        // there buys and chooses nothing: the choice stays 6 and every stat slider reads 0.
        Rodar("click SelectPlayer\nwait 1.05" + string.Concat(Enumerable.Repeat("\nclick ButtonProximo", 16)) + "\nclick ButtonSelecionar");
        Assert.Equal("emBreve", Imagem("imagePersonagem").sprite.name);
        Assert.Equal((6, 100000, 0), (Pref("EscolhaPlayer"), Pref("coins"), Pref("perComprado16")));
        Assert.Equal(new float[4], new[] { "moeda", "speed", "atack", "vida" }.Select(s => Objeto(s).GetComponent<Slider>().value));
        // There is no entry past the last: the click plays the no-money sound and the image does
        // not change.
        Rodar("click ButtonProximo");
        Assert.Equal("semDinheiroSound", Som.efxSounds.clip.name);
        Assert.Equal("emBreve", Imagem("imagePersonagem").sprite.name);

        // Stage browsing ends on faseEmBreve in the same way, leaving EscolhaFase at 4. Background
        // names count from 1, so choice 4 shows fundoFase5, just as choice 2 shows fundoFase3
        // below.
        Rodar("click Voltar\nwait 1.05\nclick SelectFase\nwait 1.05" + string.Concat(Enumerable.Repeat("\nclick ButtonProximoFase", 5)) + "\nclick ButtonSelecionarFase");
        Assert.Equal("faseEmBreve", Imagem("imageFase").sprite.name);
        Assert.Equal((4, 4), (Pref("EscolhaFase"), DataScript.escolhaFase));
        Assert.Equal("fundoFase5", Objeto("fundoMenu").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void Stages_are_chosen_by_browsing_and_change_the_background()
    {
        Menu(("EscolhaFase", 2));
        Assert.Equal("fundoFase3", Objeto("fundoMenu").GetComponent<SpriteRenderer>().sprite.name);
        Rodar("click SelectFase\nwait 1.05");
        Assert.Equal("fase3", Imagem("imageFase").sprite.name);
        Assert.Equal(Verde, Imagem("quadroStage").color);
        Rodar("click ButtonAnteriorFase");
        // Stepping back from stage 2 to stage 1 chooses it at once, changing the image and the
        // background while the frame stays green.
        Assert.Equal((1, 1), (Pref("EscolhaFase"), DataScript.escolhaFase));
        Assert.Equal("fase2", Imagem("imageFase").sprite.name);
        Assert.Equal("fundoFase2", Objeto("fundoMenu").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(Verde, Imagem("quadroStage").color);
    }

    [Fact]
    public void Sound_button_mutes_and_unmutes_every_source()
    {
        Menu(("TemSom", 0));
        var fontes = new[] { Som.efxSounds, Som.musicSound, Som.flechaSound, Som.Inimigo3Sound };
        // With TemSom 0 at start, all four sources are muted and no music clip is set. Each click
        // of the button flips the pref, the mute state and the button image; unmuting also starts
        // musicMenu.
        Assert.All(fontes, f => Assert.True(f.mute));
        Assert.Null(Som.musicSound.clip);
        Assert.Equal("img_semSom", Imagem("ButtonMudaSom").sprite.name);
        Rodar("click SelectConfig\nwait 1.05\nclick ButtonMudaSom");
        Assert.Equal(1, Pref("TemSom"));
        Assert.All(fontes, f => Assert.False(f.mute));
        Assert.Equal("musicMenu", Som.musicSound.clip.name);
        Assert.Equal("img_comSom", Imagem("ButtonMudaSom").sprite.name);
        Rodar("click ButtonMudaSom");
        Assert.Equal(0, Pref("TemSom"));
        Assert.All(fontes, f => Assert.True(f.mute));
        Assert.Equal("img_semSom", Imagem("ButtonMudaSom").sprite.name);
    }

    /// <summary>
    /// Objects whose text the language switch rewrites, in the same order as each row of Textos;
    /// row 0 is English and row 1 Portuguese.
    /// </summary>
    static readonly string[] Traduzidos = { "textPainelConfig", "textGanhaMoeda", "textDevelopers", "textMusicProductor", "tutorial1", "tutorial2", "pack2", "textoPersonagem" };
    static readonly string[][] Textos = {
        new[] { "SAVE YOUR GAME DATA IN THE CLOUD OR DOWNLOAD PREVIOUSLY SAVED DATA.", "YOU WON 100 COINS!", "DEVELOPERS:", "MUSIC PRODUCER:",
            "QUICK TAP \n TO GIVE A \n DASH \n ATTACK", "TAP AND \n HOLD TO \n WALK", "$ 1.99", "I ALWAYS WANTED TO BE A GLADIATOR, BUT I WAS A SPECTATOR. WEAK, SLOW AND CLUELESS." },
        new[] { "SALVE SEUS DADOS DO JOGO NA NUVEM OU BAIXE DADOS JÁ SALVOS ANTERIORMENTE.", "VOCÊ GANHOU 100 MOEDAS!", "DESENVOLVEDORES:", "PRODUÇÃO MUSICAL:",
            "TOQUE RÁPIDO PARA DAR UM DASH ATTACK", "TOQUE E SEGURE \n PARA CAMINHAR", "R$ 2.99", "SEMPRE QUIS SER UM GLADIADOR, MAS ERA APENAS ESPECTADOR. FRACO, LENTO E SEM NOÇÃO." } };

    static void NaLingua(int lingua)
    {
        Assert.Equal(lingua, Pref("Lingua"));
        // Also checks the stored Lingua and the flag sprite shown for the current language.
        Assert.Equal(Textos[lingua], Traduzidos.Select(Texto));
        Assert.Equal(lingua == 0 ? "bandeiraEUA" : "bandeiraBrasil", Imagem("TrocaBandeira").sprite.name);
    }

    [Fact]
    public void The_flag_switches_every_text_between_the_languages()
    {
        Menu(("Lingua", 1));
        NaLingua(1);
        Rodar("click SelectConfig\nwait 1.05\nclick TrocaBandeira");
        NaLingua(0);
        Rodar("click TrocaBandeira");
        NaLingua(1);
    }

    [Fact]
    public void A_cloud_save_comes_back_on_another_device()
    {
        Menu(("coins", 700), ("perComprado3", 1), ("RecordPontos", 120));
        // The confirm panel comes down to y 0 with the cloud-replace warning. Accepting logs a
        // successful save and sends the panel back above the posicaoParaGanhaMoeda marker.
        Rodar("click SelectConfig\nwait 1.05\nclick ButtonSalvarNuvem\nwait 1");
        Assert.Equal("YOU WILL REPLACE EXISTING DATA IN THE CLOUD. DO YOU WISH TO CONTINUE?", Texto("textPainelYesOurNo"));
        Assert.Equal(0, Objeto("painelYesNo").transform.position.y, 0.1);
        Assert.Contains("Cloud save: Success", Rodar("click ButtonAceitar\nwait 1"));
        Assert.True(Objeto("painelYesNo").transform.position.y > Objeto("posicaoParaGanhaMoeda").transform.position.y - 0.3);

        // The second Menu call sets no prefs, so the coins, ownership and record read after
        // loading come from the cloud save; the static and the label are refreshed as well.
        Menu();
        Rodar("click SelectConfig\nwait 1.05\nclick ButtonCarregarNuvem\nwait 1");
        Assert.Equal("YOU WILL REPLACE EXISTING DATA ON THE DEVICE. DO YOU WISH TO CONTINUE?", Texto("textPainelYesOurNo"));
        Rodar("click ButtonAceitar\nwait 0.1");
        Assert.Equal((700, 1, 120), (Pref("coins"), Pref("perComprado3"), Pref("RecordPontos")));
        Assert.Equal(700, DataScript.coins);
        Assert.Equal("700", Texto("coins"));
    }

    [Fact]
    public void Cloud_needs_a_signed_in_user_and_No_cancels()
    {
        Menu(("coins", 300));
        // A signed-in user is the default here, and Negar closes the dialog without any cloud
        // call.
        Assert.True(Social.localUser.authenticated);
        string log = Rodar("click SelectConfig\nwait 1.05\nclick ButtonSalvarNuvem\nwait 1\nclick ButtonNegar\nwait 1");
        Assert.DoesNotContain("Cloud", log);
        Assert.True(Objeto("painelYesNo").transform.position.y > Objeto("posicaoParaGanhaMoeda").transform.position.y - 0.3);

        Comum.SemLogin();
        // After SemLogin both operations are accepted but fail with AuthenticationError, write
        // nothing and leave the coins at 300.
        log = Rodar("click ButtonSalvarNuvem\nwait 1\nclick ButtonAceitar\nwait 1\nclick ButtonCarregarNuvem\nwait 1\nclick ButtonAceitar\nwait 1");
        Assert.Contains("Cloud save failed: AuthenticationError", log);
        Assert.Contains("Cloud load failed: AuthenticationError", log);
        Assert.DoesNotContain("written", log);
        Assert.Equal(300, Pref("coins"));
    }

    [Fact]
    public void A_finished_video_gives_100_coins()
    {
        Menu();
        // The ad offer slides to the start marker. A finished rewarded video pays 100 coins,
        // returns the offer to positionInitial and brings the reward panel to y 0.
        Rodar("click ViewAdsForReward\nwait 0.4");
        Assert.Equal("WATCH A VIDEO AD TO WIN 100 COINS?", Texto("textPanel"));
        NoMarcador("panelYesNoAds", "posicaoInicial");
        Assert.Contains("showing ad rewardedVideo", Rodar("click ShowRewardedAd\nwait 1"));
        Assert.Equal(100, Pref("coins"));
        Assert.Equal("100", Texto("coins"));
        Assert.Equal(Objeto("positionInitial").transform.position.y, Objeto("panelYesNoAds").transform.position.y, 0.01);
        Assert.Equal(0, Objeto("painelGanhaMoeda").transform.position.y, 0.2);
    }

    [Fact]
    public void A_video_pays_once_until_OK_and_No_pays_nothing()
    {
        Menu(("Lingua", 1));
        Rodar("click ViewAdsForReward\nwait 0.4");
        Assert.Equal("ASSISTIR UM VIDEO AD PARA GANHAR 100 MOEDAS?", Texto("textPanel"));
        // Returning closes the offer without paying anything.
        Rodar("click ReturnPanelYesNoAds\nwait 0.4");
        Assert.Equal(Objeto("positionInitial").transform.position.y, Objeto("panelYesNoAds").transform.position.y, 0.01);
        Assert.Equal(0, Pref("coins"));
        // A second video while the reward panel is still up pays nothing, so two watches give 100.
        // After OK closes the panel, the next video pays again, reaching 200.
        Rodar("click ViewAdsForReward\nwait 0.4\nclick ShowRewardedAd\nwait 0.4\nclick ViewAdsForReward\nwait 0.4\nclick ShowRewardedAd\nwait 1");
        Assert.Equal(100, Pref("coins"));
        Rodar("click ButtonOKGanhaMoeda\nwait 1");
        Assert.True(Objeto("painelGanhaMoeda").transform.position.y > Objeto("posicaoParaGanhaMoeda").transform.position.y - 0.3);
        Rodar("click ViewAdsForReward\nwait 0.4\nclick ShowRewardedAd\nwait 1");
        Assert.Equal(200, Pref("coins"));
    }

    [Fact]
    public void Start_fades_out_then_loads_the_chosen_stage()
    {
        Menu(("PrimeiraVez", 1), ("EscolhaFase", 2));
        var tela = Imagem("telaPrtea");
        // At 0.75 s the overlay is still at alpha 1 and the music at full volume. At 1.75 s the
        // alpha is about 0.62 and the music about 0.05. The stage loads between 3.15 s and 3.35 s,
        // and EscolhaFase 2 gives Fase3.
        Rodar("click CarregaSceneStart\nwait 0.75");
        Assert.Equal((1f, 1f), (tela.color.a, Som.musicSound.volume));
        Rodar("wait 1");
        Assert.Equal(0.62, tela.color.a, 0.03);
        Assert.Equal(0.05, Som.musicSound.volume, 0.03);
        Rodar("wait 1.4");
        Assert.Equal("Menu", Cena());
        Rodar("wait 0.2");
        Assert.Equal("Fase3", Cena());
    }

    [Fact]
    public void Without_PrimeiraVez_start_and_the_info_button_load_the_tutorial()
    {
        Menu(("EscolhaFase", 2));
        // Without PrimeiraVez the start button loads Tutorial instead of the stage; the info
        // panel's Tutorial button loads it even when PrimeiraVez is set.
        Rodar("click CarregaSceneStart\nwait 3.4");
        Assert.Equal("Tutorial", Cena());
        Menu(("PrimeiraVez", 1));
        Rodar("click SelectInfo\nwait 1.05\nclick Tutorial\nwait 0.05");
        Assert.Equal("Tutorial", Cena());
    }

    [Fact]
    public void One_audio_manager_plays_through_every_scene()
    {
        Comum.Novo();
        PlayerPrefs.SetInt("PrimeiraVez", 1);
        PlayerPrefs.SetInt("EscolhaFase", 1);
        Comum.Cena("Logo");
        var som = Som;
        // Starts from Logo so the audio manager created there carries through Loading and Menu
        // into the stage.
        Engine.Run(7.1f);
        Assert.Equal("Menu", Cena());
        Assert.Equal("musicMenu", som.musicSound.clip.name);
        // Each round trip through the panels leaves an effect pitch between 0.95 and 1.05, and at
        // least two of the five must differ.
        var alturas = Enumerable.Range(0, 5).Select(_ => { Rodar("click SelectConfig\nwait 1.05\nclick Voltar\nwait 1.05"); return som.efxSounds.pitch; }).ToList();
        Assert.All(alturas, a => Assert.InRange(a, 0.95f, 1.05f));
        Assert.True(alturas.Distinct().Count() > 1);
        Rodar("click CarregaSceneStart\nwait 3.4");
        Assert.Equal("Fase2", Cena());
        // The same instance survives the stage load and only one object holds an AudioMananger;
        // EscolhaFase 1 loads Fase2, with its music at full volume.
        Assert.Same(som, Som);
        Assert.Single(Engine.Objects, o => o.GetComponent<AudioMananger>() != null);
        Assert.Equal("musica2_fase", som.musicSound.clip.name);
        Assert.Equal(1f, som.musicSound.volume);
        Engine.Run(8f);
        // Within 8 s of play, an Inimigo3 attack sound has played through its own source with a
        // varied pitch, not through the effects source.
        Assert.Equal("audioAttack1", som.Inimigo3Sound.clip.name);
        Assert.InRange(som.Inimigo3Sound.pitch, 0.95f, 1.05f);
        Assert.NotEqual(1f, som.Inimigo3Sound.pitch); // 1 is the source's untouched default
        Assert.NotEqual("audioAttack1", som.efxSounds.clip.name);
    }

    [Fact]
    public void The_background_fills_the_view_times_ajusteTela()
    {
        Menu();
        var fundo = Objeto("fundoMenu");
        var tamanho = fundo.GetComponent<SpriteRenderer>().sprite.bounds.size;
        // Height is orthographicSize times ajusteTela, and width is that height times the screen
        // aspect. For example, size 5 with ajusteTela 2 gives 10 units tall and about 17.78 wide
        // at 16:9.
        float altura = Camera.main.orthographicSize * fundo.GetComponent<AspectRatioSprie>().ajusteTela;
        Assert.Equal(altura * Screen.width / Screen.height, fundo.transform.localScale.x * tamanho.x, 0.001);
        Assert.Equal(altura, fundo.transform.localScale.y * tamanho.y, 0.001);
    }
}
