// Host (the engine's part): the Menu scene, wired as the inspector wires it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
    // Prices from the select screen's texts ("NEED 500 COINS TO BUY." ...); the last entry, "COMING SOON!", has none.
    static readonly int[] Precos = { 0, 500, 1000, 2000, 3000, 0, 0, 1500, 2000, 1000, 2500, 4000, 7500, 4000, 8000, 5000 };

    static void CenaMenu()
    {
        Comuns();
        var camera = CriarCamera();
        var menu = camera.AddComponent<MenuScript>();
        var textos = camera.AddComponent<TextoPersonagensEscolhaScript>();
        var ads = camera.AddComponent<ADS>();
        var lingua = camera.AddComponent<TrocaLingua>();
        camera.AddComponent<GPG_CloudSaveSystem>();
        ads.gameId = "1234567";

        // Markers. painelMenu slides onto one of them; the panel shown sits at minus that offset,
        // so it lands in the centre. The pop-up panels wait above (yes/no, coins) or below (ads).
        var inicial = Obj("posicaoInicial", null, 0, 0);
        menu.posicaoInicial = inicial;
        menu.posicaoPainelConfig = Obj("posicaoPainelConfig", null, -18, 0);
        menu.posicaoParaEscolhaPlayer = Obj("posicaoParaEscolhaPlayer", null, 18, 0);
        menu.posicaoParaEscolherFase = Obj("posicaoParaEscolherFase", null, 36, 0);
        menu.posicaoParaInfo = Obj("posicaoParaInfo", null, 54, 0);
        // Above the screen: the panels return there only while at least 0.2 below it (MenuScript.FixedUpdate).
        menu.posicaoParaGanhaMoeda = Obj("posicaoParaGanhaMoeda", null, 0, 11);
        menu.fimPoitionPainel = Obj("fimPoitionPainel", null, 0, -11);
        ads.positionInitial = Obj("positionInitial", null, 0, -11).transform;
        ads.centerPosition = inicial.transform;

        var canvas = CriarCanvas();
        var painelMenu = Painel("painelMenu", canvas, 0, 0);
        menu.painelMenu = painelMenu;

        // Home panel.
        var inicio = Painel("painelInicio", painelMenu, 0, 0);
        menu.painelInicio = inicio;
        Botao(inicio, 0, -0.5f, menu.CarregaSceneStart);
        Botao(inicio, -4, -2, menu.SelectPlayer);
        Botao(inicio, 0, -2, menu.SelectFase);
        Botao(inicio, 4, -2, menu.SelectInfo);
        menu.buttonConfig = Botao(inicio, -7.5f, 4, menu.SelectConfig);
        Botao(inicio, 0, -4, ads.ViewAdsForReward);
        textos.pack1 = Texto("pack1", inicio, 6, 3);
        textos.pack2 = Texto("pack2", inicio, 6, 2.5f);
        textos.pack3 = Texto("pack3", inicio, 6, 2);

        // Character select.
        var per = Painel("painelPer", painelMenu, -18, 0);
        menu.painelPer = per;
        menu.quadroPer = Imagem("quadroPer", per, 0, 1).gameObject;
        menu.image = Imagem("imagePersonagem", per, 0, 1);
        menu.imagensEscolhaPersonagem = Enumerable.Range(0, 16).Select(i => Sprite.Placeholder("personagem" + i))
            .Append(Sprite.Placeholder("emBreve")).ToArray();
        menu.valorPer = (int[])Precos.Clone();
        menu.buttonAnterior = Botao(per, -3, 1, menu.ButtonAnterior);
        menu.buttonProximo = Botao(per, 3, 1, menu.ButtonProximo);
        menu.buttonSelecionar = Botao(per, 0, -1.5f, menu.ButtonSelecionar);
        textos.textoPersonagem = Texto("textoPersonagem", per, 0, -2.5f);
        textos.moeda = Barra("moeda", per, 5, 2);
        textos.speed = Barra("speed", per, 5, 1.5f);
        textos.atack = Barra("atack", per, 5, 1);
        textos.vida = Barra("vida", per, 5, 0.5f);
        Botao(per, -7.5f, 4, menu.Voltar);

        // Stage select.
        var fase = Painel("painelFase", painelMenu, -36, 0);
        menu.painelFase = fase;
        menu.quadroStage = Imagem("quadroStage", fase, 0, 1).gameObject;
        menu.imageFase = Imagem("imageFase", fase, 0, 1);
        menu.imagensEscolhaFase = Enumerable.Range(1, 5).Select(i => Sprite.Placeholder("fase" + i))
            .Append(Sprite.Placeholder("faseEmBreve")).ToArray();
        menu.buttonAnteriorFase = Botao(fase, -3, 1, menu.ButtonAnteriorFase);
        menu.buttonProximoFase = Botao(fase, 3, 1, menu.ButtonProximoFase);
        menu.buttonSelecionarFase = Botao(fase, 0, -1.5f, menu.ButtonSelecionarFase);
        Botao(fase, -6, 4, menu.VoltarSelectPlayer);
        Botao(fase, -7.5f, 4, menu.Voltar);

        // Info: credits and how to play.
        var info = Painel("painelInfo", painelMenu, -54, 0);
        menu.painelInfo = info;
        lingua.textDevelopers = Texto("textDevelopers", info, -4, 2);
        lingua.textMusicProductor = Texto("textMusicProductor", info, -4, 0);
        lingua.tutorial1 = Texto("tutorial1", info, 3, 2);
        lingua.tutorial2 = Texto("tutorial2", info, 3, 0);
        Botao(info, 3, -2.5f, menu.Tutorial);
        Botao(info, -7.5f, 4, menu.Voltar);

        // Settings.
        var config = Painel("painelConfig", painelMenu, 18, 0);
        menu.painelConfig = config;
        menu.buttonSom = Botao(config, -3, 1, menu.ButtonMudaSom);
        lingua.buttonTrocaLingua = Botao(config, 3, 1, lingua.TrocaBandeira);
        lingua.bandeiras = new[] { Sprite.Placeholder("bandeiraEUA"), Sprite.Placeholder("bandeiraBrasil") };
        lingua.textPainelConfig = Texto("textPainelConfig", config, 0, -0.5f);
        Botao(config, -3, -2, menu.ButtonSalvarNuvem);
        Botao(config, 3, -2, menu.ButtonCarregarNuvem);
        Botao(config, 7.5f, 4, menu.Voltar);

        // Pop-ups.
        var yesNo = Painel("painelYesNo", canvas, 0, 11);
        menu.painelYesNo = yesNo;
        textos.textPainelYesOurNo = Texto("textPainelYesOurNo", yesNo, 0, 1);
        Botao(yesNo, -2, -1, menu.ButtonAceitar);
        Botao(yesNo, 2, -1, menu.ButtonNegar);

        var yesNoAds = Painel("panelYesNoAds", canvas, 0, -11);
        ads.panelYesNoAds = yesNoAds.transform;
        ads.textPanel = Texto("textPanel", yesNoAds, 0, 1);
        Botao(yesNoAds, -2, -1, ads.ShowRewardedAd);
        Botao(yesNoAds, 2, -1, ads.ReturnPanelYesNoAds);

        var ganhaMoeda = Painel("painelGanhaMoeda", canvas, 0, 11);
        menu.painelGanhaMoeda = ganhaMoeda;
        menu.glowAds = Imagem("glowAds", ganhaMoeda, 0, 0);
        lingua.textGanhaMoeda = Texto("textGanhaMoeda", ganhaMoeda, 0, 1);
        menu.buttonOkGanhaMoedas = Botao(ganhaMoeda, 0, -1.5f, menu.ButtonOKGanhaMoeda);

        menu.coins = Texto("coins", canvas, 7, 4.5f);
        menu.telaPrtea = Imagem("telaPrtea", canvas, 0, 0).gameObject;
        menu.velocidadeMovimento = 5;

        // The background shows the chosen stage (FundoMenuScript) and fills the view (AspectRatioSprie).
        var fundo = Figura("fundoMenu", null, 0, 0, "fundoFase1");
        fundo.gameObject.AddComponent<FundoMenuScript>().fundos = Enumerable.Range(1, 5).Select(i => Sprite.Placeholder("fundoFase" + i)).ToArray();
        fundo.gameObject.AddComponent<AspectRatioSprie>();
        menu.fundoMenu = fundo.gameObject;
        Fim();
    }
}
