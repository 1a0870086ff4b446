// Host (the engine's part): the arena scenes, Tutorial and Fase1…Fase5, wired as the inspector wires them.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
    static void CenaFase(int numero)
    {
        Comuns();
        var personagens = Prefabs.Personagens();
        var inimigos = Prefabs.Inimigos();

        var camera = CriarCamera();
        var controle = camera.AddComponent<ControleJogoScript>();
        camera.AddComponent<CameraShake>().control = controle;
        var ads = camera.AddComponent<ADS>();
        ads.gameId = "1234567";

        Figura("fundo", null, 0, 0, "fundoFase" + numero).gameObject.AddComponent<AspectRatioSprie>();
        Paredes();

        // Doors along the arena's edge; the first four open with an Animator, the last two with an Animation.
        var portas = new (float x, float y)[] { (-6, 1.5f), (6, -1.5f), (0, 2.5f), (0, -2.5f), (-6, -1.5f), (6, 1.5f) };
        for (int i = 0; i < portas.Length; i++)
        {
            var porta = Figura("Porta" + i, null, portas[i].x, portas[i].y, "porta");
            var spawnador = porta.gameObject.AddComponent<SpawnadorScript>();
            spawnador.numSpawnador = i;
            spawnador.listaInimigo = inimigos;
            spawnador.comAnimator = i < 4;
            if (spawnador.comAnimator)
            {
                spawnador.anim = porta.gameObject.AddComponent<Animator>();
                spawnador.anim.runtimeAnimatorController = Controle("porta");
            }
            else spawnador.animacao = porta.gameObject.AddComponent<Animation>();
        }

        controle.playerPrefeb = personagens;
        controle.spawnador = Obj("spawnador", null, 0, 0);
        controle.googlePlayScript = Obj("GooglePlayGame");
        controle.googlePlayScript.AddComponent<GooglePlayGame>();
        controle.renaceno = Prefabs.Renaceno("renaceno");
        controle.renascenoUni = Prefabs.Renaceno("renascenoUni");

        // HUD.
        var canvas = CriarCanvas();
        controle.textoScore = Texto("textoScore", canvas, -7, 4.5f);
        controle.textoTempo = Texto("textoTempo", canvas, 0, 4.5f);
        controle.textoCoins = Texto("textoCoins", canvas, 5, 4.5f);
        controle.textoRecordPontos = Texto("textoRecordPontos", canvas, -7, 4);
        controle.textoRecordTempo = Texto("textoRecordTempo", canvas, 0, 4);
        controle.button_pause = Botao(canvas, 8, 4.5f, controle.ButtonPause);

        // Pause and death panel: waits above the screen, slides to canvasMenu.
        controle.canvasMenu = Obj("canvasMenu", null, 0, 0);
        controle.fimPoitionPainel = Obj("fimPoitionPainel", null, 0, 11);
        var painel = Painel("painelMenu", canvas, 0, 11);
        controle.painelMenu = painel;
        controle.textosMenuPause = Imagem("textosMenuPause", painel, 0, 2).gameObject;
        controle.button_Resume = Botao(painel, -3, -1, controle.ButtonResume);
        controle.button_ReviveVideo = Botao(painel, -1, -1, ads.ShowRewardedAd);
        controle.button_ReviveMoeda = Botao(painel, 1, -1, controle.MoedaporVida);
        Botao(painel, 3, -1, controle.ButtonMenu);
        controle.fadeImage = Imagem("fadeImage", canvas, 0, -20).gameObject;
        Fim();
    }

    static void CenaTutorial()
    {
        Comuns();
        var camera = CriarCamera();
        var tutorial = camera.AddComponent<Tutorial>();
        camera.AddComponent<CameraShake>().tutorial = tutorial;

        Figura("fundo", null, 0, 0, "fundoTutorial").gameObject.AddComponent<AspectRatioSprie>();
        Paredes();

        var inimigo = Prefabs.InimigoTutorial();
        var portas = new (float x, float y, float lx, float ly)[] { (-6, 0, -4.5f, 0), (0, 2.5f, 0, 1), (6, 0, 4.5f, 0) };
        tutorial.spawTutorial = new SpawTutorial[portas.Length];
        for (int i = 0; i < portas.Length; i++)
        {
            var porta = Figura("Porta" + (i + 1), null, portas[i].x, portas[i].y, "porta");
            var spaw = porta.gameObject.AddComponent<SpawTutorial>();
            spaw.qualSpaw = i + 1;
            spaw.inimigo = inimigo;
            spaw.animacao = porta.gameObject.AddComponent<Animation>();
            tutorial.spawTutorial[i] = spaw;
            // The enemy walks to Local<n> and stops on its trigger.
            var local = Obj("Local" + (i + 1), null, portas[i].lx, portas[i].ly);
            local.tag = "ParaInimigo";
            local.AddComponent<BoxCollider2D>().isTrigger = true;
        }

        var jogador = Object.Instantiate(Prefabs.Personagem(0));
        jogador.transform.position = Vector3.zero;
        Fim();
    }

    /// <summary>
    /// Walls around the arena (x −6.5…6.5, y −3…3), one of each kind the game tells apart by tag:
    /// arrows break on Parede, enemies turn on ParedePer, blood pools stop at ParedeSangue/ParedeCabeca.
    /// </summary>
    static void Paredes()
    {
        var lados = new (string nome, float x, float y, float largura, float altura, bool som)[]
        {
            ("Esquerda", -7, 0, 1, 8, true), ("Direita", 7, 0, 1, 8, true),
            ("Cima", 0, 3.5f, 15, 1, false), ("Baixo", 0, -3.5f, 15, 1, false),
        };
        foreach (var lado in lados)
            foreach (var tag in new[] { "Parede", "ParedePer", "ParedeSangue", "ParedeCabeca" })
            {
                var parede = Obj(tag + lado.nome, null, lado.x, lado.y);
                parede.tag = tag;
                parede.AddComponent<BoxCollider2D>().size = new Vector2(lado.largura, lado.altura);
                if (tag == "Parede") parede.AddComponent<Parede>().toocaSom = lado.som;
            }
    }
}
