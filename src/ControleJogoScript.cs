using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

//*****************************************************************************************
//*****************************************************************************************

public class ControleJogoScript : MonoBehaviour {
    int pontos;
    float contTempo;
    int coins;
    int perEscolhido;
    public bool renacimento;

    public GameObject renaceno;
    public GameObject renascenoUni;

    bool spawnoRenaceno;
    public int contMago;

    //REFERENCIAS DO PLAYER E DA INTERFACE NO INSPECTOR
    public GameObject[] playerPrefeb;
    public GameObject player;
    public GameObject textosMenuPause;
    public GameObject spawnador;
    public Text textoScore;
    public Text textoTempo;
    public Text textoRecordPontos;
    public Text textoRecordTempo;
    public Text textoCoins;
    public GameObject painelMenu;
    public GameObject fimPoitionPainel;
    public Button button_pause;
    public Button button_Resume;
    public Button button_ReviveVideo;
    public Button button_ReviveMoeda;
    public Sprite resume;
    public Sprite restart;
    public Sprite img_pause;
    public Sprite img_newrecord;
    public Sprite img_Dead;

    static ControleJogoScript instance; //PROPERTIES instance

    //PROPRIEDADE EXTERNA PARA CHAMAR MÉTODOS E VARIÁVEIS PÚBLICAS
    public static ControleJogoScript Instance {
        get { return instance; }
        set { instance = value; }
    }

    //CHAMADA ANTES DE START
    void Awake() {
        //REFERENCIA PARA INSTANCIA DO OBJETO
        instance = this;
    }

    //CHAMADA DE INICIO
    void Start () {

        //Instanciando o player atraves do player prefab de acordo com prefs
        perEscolhido = PlayerPrefs.GetInt("EscolhaPlayer");
        // The stored "EscolhaPlayer" must be a valid index into playerPrefeb; a missing key reads
        // as 0.
        player = Instantiate(playerPrefeb[perEscolhido], spawnador.transform.position, playerPrefeb[perEscolhido].transform.rotation);

        pontos = 0;
        // Starting at -3 gives three seconds of countdown showing "0", since the coroutine adds
        // 0.1 every 0.1 s.
        contTempo = -3;
        pause = false;

        //POPULANDO OS TEXTO DE RECORDS COM OS DADOS DE RECORDS
        textoRecordPontos.text = PlayerPrefs.GetInt("RecordPontos").ToString();
        textoRecordTempo.text = PlayerPrefs.GetInt("RecordTempo").ToString();
        //Get dos dados de moedas
        coins = PlayerPrefs.GetInt("coins");
        //Zerando cores dos botões
        button_pause.image.color = new Color(1, 1, 1, 0);
        textoTempo.color = new Color(1, 1, 1, 0);
        textoScore.color = new Color(1, 1, 1, 0);
        //Zerando variaveis de movimentação
        contTempoMoviPinel = 0;
        //Nunca apareceu anuncio.
        apareceuADS = false;
        //Zerando a variavel que nao me deixa reviver mais de 1 vez.
        podeReviver = true;

        StartCoroutine("CoroutinesDefineTempo");

        painelMenu.SetActive(false);

        AudioMananger.instancieAudioMananger.musicSound.volume = 1;
        // A stage value outside 0..4 starts no stage music.
        switch (PlayerPrefs.GetInt("EscolhaFase")) {
            case 0:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica1_fase);
                break;
            case 1:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica2_fase);
                break;
            case 2:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica3_fase);
                break;
            case 3:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica4_fase);
                break;
            case 4:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.fase5);
                break;
        }


    }

    //Corotina que define o contador do cronometro
    IEnumerator CoroutinesDefineTempo() {
        while(true) {
            yield return new WaitForSeconds(0.1f);
            // so conta o cronometro quando nao esta pausada a fase, caso play esteja vivo!!!
            if (!pause && !player.GetComponent<Animator>().GetBool("Morte")) {
                contTempo += 0.1f;
            }
            //Primeiro Se o cronometro chegar no 0 (verificando aqui alfa só para ficar ajustado a tela de início)
            if (contTempo < 0) {
                textoTempo.text = "0";
                // Fades the HUD in over the countdown with alpha = (contTempo + 3) / 3, so at -1.5
                // it is 0.5 and at 0 it is 1.
                button_pause.image.color = new Color(1, 1, 1, ((contTempo + 3f) / 3f));
                textoTempo.color = new Color(1, 1, 1, ((contTempo + 3f) / 3f));
                textoScore.color = new Color(1, 1, 1, ((contTempo + 3f) / 3f));
            } else if (contTempo >= 0f && contTempo <= 1) {
                // Unity Color addition is not clamped, so in the first second the alpha climbs
                // past 1 and ButtonPause's 0.99 check passes.
                button_pause.image.color += new Color(1, 1, 1, 1);
            }
            //Se ele for maior do que 0
            if (contTempo >= 0) {
                //Cronometro trocando o texto depois de terminar a contagem regressiva inicialmente (3,2,1,GO!)
                textoTempo.text = string.Empty + Mathf.FloorToInt(contTempo);
            }
        }
    }
    //CHAMADA OBRIGATORIA ATRAVES DE UM TEMPO FIXO
    void FixedUpdate() {

        if (renacimento) {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step. Each step moves this
            // object 3 times that step of the remaining way toward the origin, keeping z at -2.4.
            transform.position = Vector3.Lerp(new Vector3(transform.position.x, transform.position.y, -2.4f), new Vector3(0f, 0f, -2.4f), 3 * Time.deltaTime);

        }

    } //fim de FixedUpdate

    //Chamada por frame
    void Update() {

        //Mudando o texto de score pelo valor da variavel pontos
        textoScore.text = string.Empty + pontos;

        //Mudando o texto de coins pelo valor da variavel coins
        textoCoins.text = string.Empty + coins;

        //carregando o menu caso o botão de menu tenha sido clicado
        IndoMenu();

        //INICIANDO LOGICA E CHAMANDO OU PAUSE MENU
        MovendoPainelPause();

        //Fecha o painel de pause 0.6 segundos após clicar em resume e volta a mostrar o botão pause
        if (clicouNobotaoResume && !player.GetComponent<Animator>().GetBool("Morte")) {

            contTempoMoviPinel += Time.deltaTime;

            // 0.6 s gives the panel time to slide out before it is deactivated.
            if (contTempoMoviPinel >= 0.6) {

                //Habilitando os botoes de revive e tornando a imagem não transparente.
                button_ReviveMoeda.enabled = true;
                button_ReviveVideo.enabled = true;
                button_ReviveVideo.image.color = new Color(1, 1, 1, 1);
                button_ReviveMoeda.image.color = new Color(1, 1, 1, 1);
                painelMenu.SetActive(false);
                pause = false;
                clicouNobotaoResume = false;
                button_pause.image.color = new Color(1, 1, 1, 1); //voltando a aparecer o botão que teve sua cor alfa definida para 0 no FIM do contador regressivo
                button_pause.enabled = true;
                contTempoMoviPinel = 0;
            }

        } else if (clicouNobotaoResume && player.GetComponent<Animator>().GetBool("Morte")) {
            // A Resume press while dead acts as restart; with escolhaFase 0 this loads "Fase1".
            SceneManager.LoadScene("Fase" + (DataScript.escolhaFase + 1));
        }

        //ESCONDENDO O BOTAO PAUSE CASO O PLAYER MORRA

        if (player.GetComponent<Animator>().GetBool("Morte")) {
            button_pause.image.color = new Color(1, 1, 1, 0);
            button_pause.enabled = false;
        }

        // The ad shows only when the death animation has ended, "TirouADS" is 0, at least 6 deaths
        // were counted and the player cannot revive. apareceuADS keeps it from firing again on
        // later frames, and the counter restarts at 0, so six more deaths are needed.
        if ((player.GetComponent<Animator>().GetBool("MorteFim") && PlayerPrefs.GetInt("TirouADS") == 0
            && PlayerPrefs.GetInt("QtdMorreu") >= 6 && !apareceuADS && !player.GetComponent<PlayerBaseScript>().podeReviver)) {

            Camera.main.GetComponent<ADS>().ShowAd();
            PlayerPrefs.SetInt("QtdMorreu", 0);
            apareceuADS = true;
        }

        //ANIMAÇÃO DA CAMERA ZOOM IN E ZOOM OUT
        if (renacimento) {

            contTempoCamera += Time.deltaTime;
            // SmoothStep clamps its third argument to 0..1, so the camera size goes from 2 to 5
            // over the first second; at 0.5 s it is 3.5.
            Camera.main.orthographicSize = Mathf.SmoothStep(2, 5, contTempoCamera);
        }




        teste = PlayerPrefs.GetInt("QtdMorreu");


    } //FIM DE UPDATE

    //Método para revidar a partir da moeda
    public void MoedaporVida() {
        //Podendo revidar e tendo mais ou igual a 200 moedas
        if (podeReviver && coins >= 200) {
            //atualiza a coleção de moedas
            coins -= 200;
            PlayerPrefs.SetInt("coins", coins);
            AudioMananger.instancieAudioMananger.PlaySingle(clickComprar);
            //Não pode mais nesse jogo revidar.
            podeReviver = false;
            apareceuADS = false;
            // apareceuADS is cleared first so that IniciaCouritaimeTempo sets voltaMenu and the
            // panel slides away.
            IniciaCouritaimeTempo();

        } else {
            AudioMananger.instancieAudioMananger.PlaySingle(naoPodeClicar);
        }
    }
    public void IniciaCouritaimeTempo() {
        //Caso o jogador tenha escolhido moeda ao invés de video, faz o painel voltar
        if (!apareceuADS) {
            voltaMenu = true;
        }
        StartCoroutine(ViuADSpraReviver());
    }

    /// <summary>
    /// Revive sequence, about 2.5 s in all. After 0.5 s the collider is off and the run paused, so
    /// nothing can hit the player. 1 s later the revive effect spawns once, and 1 s after that
    /// control comes back.
    /// </summary>
    public IEnumerator ViuADSpraReviver() {
        yield return new WaitForSeconds(0.5f);

        if (apareceuADS) {
            yield break;
        }

        player.GetComponent<CircleCollider2D>().enabled = false;
        pause = true;
        renacimento = true;
        player.GetComponent<Animator>().SetBool("Morte", false);

        yield return new WaitForSeconds(1f);
        // spawnoRenaceno limits the effect, sound and animator swap to once per revive; it is
        // cleared at the end.
        if (!spawnoRenaceno) {
            spawnoRenaceno = true;

            //INSTANCIA EFEITO DO RENASCENO

            //Verifica se é o personagem 11
            if (PlayerPrefs.GetInt("EscolhaPlayer") == 11) {
                //Instancia o renasceno de unity man
                Instantiate(renascenoUni, player.transform.position, renaceno.transform.rotation);
            } else {
                //Instancia renasceno comum
                Instantiate(renaceno, player.transform.position, renaceno.transform.rotation);
            }
            AudioMananger.instancieAudioMananger.PlaySingle(renacenoSom);
            player.GetComponent<Animator>().SetBool("MorteFim", false);
            // The animator swap happens on the first revive only, since the flag is cleared here.
            if (player.GetComponent<PlayerBaseScript>().trocaAnimator) {

                player.GetComponent<Animator>().runtimeAnimatorController = (player.GetComponent<PlayerBaseScript>().animator2);
                player.GetComponent<PlayerBaseScript>().trocaAnimator = false;
            }
        }



        yield return new WaitForSeconds(1f);

        player.GetComponent<PlayerBaseScript>().contTempoCamera = 0;
        player.GetComponent<PlayerBaseScript>().podeReviver = false;


        //Se o player revidou pelo botão ao invéz de ads, explode os inimigos da tela
        if (!apareceuADS) {
            GameObject[] objetos;
            objetos = GameObject.FindGameObjectsWithTag("Inimigo");

            foreach (var item in objetos) {
                item.GetComponent<Animator>().SetBool("Explosao", true);
                item.GetComponent<Animator>().SetBool("Morte", true);
                AudioMananger.instancieAudioMananger.PlaySingleFlecha(player.GetComponent<PlayerBaseScript>().acertouAttackSound);
            }
        }

        player.GetComponent<CircleCollider2D>().enabled = true;
        //Se não reviveu por video tira a pause
        if (!apareceuADS)
            pause = false;
        renacimento = false;
        //rezetando controles de renascimento
        spawnoRenaceno = false;
        voltaMenu = false;

        switch (PlayerPrefs.GetInt("EscolhaFase")) {
            case 0:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica1_fase);
                break;
            case 1:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica2_fase);
                break;
            case 2:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica3_fase);
                break;
            case 3:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.musica4_fase);
                break;
            case 4:
                AudioMananger.instancieAudioMananger.PlaySingleMusic(AudioMananger.instancieAudioMananger.fase5);
                break;
        }

        button_pause.image.color = new Color(1, 1, 1, 1);
        button_pause.enabled = true;

        player.GetComponent<Animator>().SetBool("Morte", false);
        player.GetComponent<Animator>().SetBool("Virado_90g", true);


        contTempoCamera = 0;


    }

    //Método de FIM DE JOGO.
    public void PlayerMorre() {
        Debug.Log("Player Morre");
        //BOTAO PAUSE SAI DE CENA POIS O PAINEL APARECE

        painelMenu.SetActive(true);
        AbrindoEFechandoMenuPause();


        // Records, leaderboard and achievement reports run only once the death animation has
        // ended, not on the first death call.
        if (player.GetComponent<Animator>().GetBool("MorteFim")) {
            //verificando record de PONTOS
            if (pontos > PlayerPrefs.GetInt("RecordPontos")) {

                PlayerPrefs.SetInt("RecordPontos", pontos);

                googlePlayScript.GetComponent<GooglePlayGame>().ReportScore("LEADERBOARD_PONTOS_ID", PlayerPrefs.GetInt("RecordPontos"), (bool success) => { });
                if (pontos >= 500) {
                    googlePlayScript.GetComponent<GooglePlayGame>().ReportProgressAchievements("ACHIEVEMENT_PONTOS_500_ID", 100, (bool success) => { });
                }
                if (pontos >= 1000) {
                    googlePlayScript.GetComponent<GooglePlayGame>().ReportProgressAchievements("ACHIEVEMENT_PONTOS_1000_ID", 100, (bool success) => { });
                }
                if (pontos >= 2000) {
                    googlePlayScript.GetComponent<GooglePlayGame>().ReportProgressAchievements("ACHIEVEMENT_PONTOS_2000_ID", 100, (bool success) => { });
                }
            }

            //verificando record de TEMPO
            if (Mathf.FloorToInt(contTempo) > PlayerPrefs.GetInt("RecordTempo")) {

                PlayerPrefs.SetInt("RecordTempo", Mathf.FloorToInt(contTempo));
                googlePlayScript.GetComponent<GooglePlayGame>().ReportScore("LEADERBOARD_TEMPO_ID", PlayerPrefs.GetInt("RecordTempo"), (bool success) => { });

                // Checks the unfloored time, so 59.95 does not reach the 60 s achievement.
                if (contTempo >= 60) {
                    googlePlayScript.GetComponent<GooglePlayGame>().ReportProgressAchievements("ACHIEVEMENT_TEMPO_60_ID", 100, (bool success) => { });
                }
                if (contTempo >= 120) {
                    googlePlayScript.GetComponent<GooglePlayGame>().ReportProgressAchievements("ACHIEVEMENT_TEMPO_120_ID", 100, (bool success) => { });
                }
                if (contTempo >= 240) {
                    googlePlayScript.GetComponent<GooglePlayGame>().ReportProgressAchievements("ACHIEVEMENT_TEMPO_240_ID", 100, (bool success) => { });
                }
            }
            //Atualizando os textos de record
            textoRecordPontos.text = PlayerPrefs.GetInt("RecordPontos").ToString();
            textoRecordTempo.text = PlayerPrefs.GetInt("RecordTempo").ToString();
            //Salvando os dados de moedas
            PlayerPrefs.SetInt("coins", coins);


            //Tentando logar caso n tenha logado na inicial pra salvar o record do jogo atual.
            if (!Social.localUser.authenticated) {
                googlePlayScript.GetComponent<GooglePlayGame>().tentarLogar = true;
            }


        }

    }

    //PAINEL DA TELA QUE CONTEM OS BOTOES DE PAUSE
    //==============================


    //CONTROLANDO A OPÇÃO DE VOLTAR AO MENU
    public void CarregaSceneStart() {
        clicouNobotaoMenu = true;

    }

    //RETORNA VALOR PRIVADO DE PERSONAGE ESCOLHIDO
    public int GetEscolhaPer() {
        return perEscolhido;
    }

    //*****************************************************************************************
    //INICIO DE PAUSE
    //*****************************************************************************************

    //ENVIA VALORES PARA CONTROLE DE PONTOS------------------------------
    public void RecebePontos(int _pontos) {
        // No range check, so negative values lower the score.
        pontos += _pontos;

    }

    //ENVIA VALORES PARA CONTROLE DE Coins-------------------------
    public void RecebeCoins(int _coins) {
        coins += _coins;

    }

    //VARIAVEIS DE CONTROLE DE PAUSE -----------------------
    private float contTempoMoviPinel;
    private bool clicouNobotaoMenu, clicouNobotaoResume, voltaMenu;
    private bool pause;

    //REFERENCIA PARA CAMERA E CANVAS NO INSPECTOR---------
    public Canvas canvas;
    public GameObject canvasMenu; //painel de pause e menu inicial

    //REFERENCIA PARA O SCRIPT DO GOOGLE PLAY

    public GameObject googlePlayScript;

    public bool apareceuADS, podeReviver;

    [Header("-CLIP DE SOM TRANSIÇÃO DE MENU-")]
    public AudioClip transicaoMenuSound;
    public AudioClip voltarMenuSound;
    public AudioClip naoPodeClicar, clickComprar, renacenoSom;

    public GameObject fadeImage;

    float contTempoCamera;

    Coroutine coroutineViuADSReviver;

    public int teste;

    //GETTER E SETTER DA VARIAVEL PRIVADA PAUSE
    public bool PauseGet {
        get {
            return pause;
        }
        set {
            pause = value;
        }
    }

    //GETTER DA VARIAVEL PRIVADA TEMPO (CONTADOR)
    public float TempoGet {
        get {
            return contTempo;
        }

    }

    //MOVENDO O PAINEL CASO CLICK FOR DISPARADO
    void MovendoPainelPause() {
        if (pause && !renacimento) {
            // Each frame covers 5 times deltaTime of the remaining distance, so the panel eases in
            // rather than jumping.
            painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, canvasMenu.transform.position, 5f * Time.deltaTime);
        }
        if (clicouNobotaoResume || voltaMenu) {
            if (!player.GetComponent<Animator>().GetBool("Morte")) {
                painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, fimPoitionPainel.transform.position, 5f * Time.deltaTime);
            }
        }

    }

    //ESCONDENDO O BOTAO CASO O PLAY MORRA
    void AbrindoEFechandoMenuPause() {
        if (player.GetComponent<Animator>().GetBool("Morte")) {

            // Revive buttons are usable only while a revive is still available; otherwise they are
            // disabled and greyed to half alpha.
            if (podeReviver) {
                //Retirando a transparencia caso eu tenha resetado no revive por moeda (apenas se pode reviver for verdadeiro)
                button_ReviveMoeda.enabled = true;
                button_ReviveVideo.enabled = true;
                button_ReviveVideo.image.color = new Color(1, 1, 1, 1);
                button_ReviveMoeda.image.color = new Color(1, 1, 1, 1);
            } else {
                //Colocando os botoes inativos de revive e trasnparentes.
                button_ReviveMoeda.enabled = false;
                button_ReviveVideo.enabled = false;
                button_ReviveVideo.image.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                button_ReviveMoeda.image.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

            }

            button_pause.image.color = new Color(1, 1, 1, 0);
            button_pause.enabled = false;
            button_Resume.image.sprite = restart;
            pause = true;
            //aqui vejo se o tempo ou score recordaram caso o player morra.
            if (Mathf.FloorToInt(contTempo) > PlayerPrefs.GetInt("RecordTempo") || pontos > PlayerPrefs.GetInt("RecordPontos")) {
                //se algum record foi quebrado eu aplico a imagem escrito new record naquele texto
                textosMenuPause.GetComponent<Image>().sprite = img_newrecord;

            } else {
                textosMenuPause.GetComponent<Image>().sprite = img_Dead;
            }
        }

        if (!player.GetComponent<Animator>().GetBool("Morte")) {
            button_Resume.image.sprite = resume;
            textosMenuPause.GetComponent<Image>().sprite = img_pause;
        }

        if (pause) {
            button_pause.image.color = new Color(1, 1, 1, 0);
            button_pause.enabled = false;

        }

    }

    //CLICOU NO BOTÃO PARA MOSTRAR O MENU DE PAUSE
    public void ButtonPause() {

        AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);

        if (!pause) {
            // Pausing needs the pause button fully opaque. That blocks it during the countdown
            // fade and while dead, when its alpha is 0.
            if (button_pause.image.color.a >= 0.99) {

                //Desabilitando e deixando transparentes os botoes de revive durante a pausa
                button_ReviveMoeda.enabled = false;
                button_ReviveVideo.enabled = false;
                button_ReviveVideo.image.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                button_ReviveMoeda.image.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

                pause = true;
                painelMenu.SetActive(true);
                AbrindoEFechandoMenuPause();
            }
        }
    }

    //CLICOU NO BOTÃO PARA MOSTRAR O MENU DE RESUME/RESTART
    public void ButtonResume() {
        // Update watches this flag. While alive it closes the panel after 0.6 s; while dead it
        // reloads the stage.
        clicouNobotaoResume = true;
        AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);

        if (apareceuADS) {
            //como ele clicou no menu de pause em vez de reviver, o anuncio deixa de contar
            apareceuADS = false;
        }
    }

    //CLICOU NO BOTÃO PARA MOSTRAR O MENU INICIAL
    public void ButtonMenu() {
        AudioMananger.instancieAudioMananger.PlaySingle(voltarMenuSound);
        AudioMananger.instancieAudioMananger.musicSound.Stop();
        clicouNobotaoMenu = true;

    }

    //==============================

    //*****************************************************************************************
    //FIM DE PAUSE
    //*****************************************************************************************

    //MUDANDO PARA OUTRA CENA
    void IndoMenu() {
        // The flag is never cleared here, so the menu load is requested again every frame until
        // the scene changes.
        if (clicouNobotaoMenu) {

            //ativando o fade
            fadeImage.transform.position = canvasMenu.transform.position;
            //fazendo o movimento para carregar a cena
            GameObject.Find("DADOS").GetComponent<DataScript>().LoadScene("Menu");
        }
    }

    void OnApplicationFocus(bool hasFocus) {
        //Caso jogador aperte back ou Home do celular ou desligar a tela do celular (!hasFocus)
        if (ControleJogoScript.Instance != null && !hasFocus) {
            ButtonPause();
        }
    }

}
