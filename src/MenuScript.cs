using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu controller. Every panel moves by flags set from buttons. Any nonzero
/// contTempoMoviPinel means a transition is running, and most buttons ignore input until it returns
/// to 0.
/// </summary>
public class MenuScript : MonoBehaviour
{
    //Paineis
    public GameObject painelMenu;
    public GameObject painelConfig;
    public GameObject painelPer;
    public GameObject painelFase;
    public GameObject painelInfo;
    public GameObject painelInicio;///painel de inicio
    public GameObject painelGanhaMoeda;///painel de ganhar moedas
    public GameObject painelYesNo;///painel de sim ou não
    //Locais da posição dos paineis
    public GameObject posicaoPainelConfig;///lado esquerdo da camera
    public GameObject fimPoitionPainel;
    public GameObject posicaoParaEscolhaPlayer;///posição do lado dereito da tela
    public GameObject posicaoParaEscolherFase;
    public GameObject posicaoParaInfo;
    public GameObject posicaoParaGanhaMoeda;///posição do lado dereito da tela
    public GameObject posicaoInicial;///no centro da tela
                                     //Sprites de Jogador
    public Sprite[] imagensEscolhaPersonagem;///Recebendo imagem de todos os jogadorees
    public Sprite[] imagensEscolhaFase;///Recebendo imagem de todos as fases
    public Image image;///image de jogador a ser trocada
    public Image imageFase;///image de fase a ser trocada
    public GameObject telaPrtea;///tela preta na saida do mneu
    public GameObject quadroPer;///quadro da imagem
    public GameObject quadroStage;///quaddro da imagem
    public Sprite comprado;///coveniencia para colocar imagem de comprado
    public Sprite naoComprado;///condeniencia para colocar imagem de nãocomprado
    public int[] valorPer;///no inspector colocar valores de cada personagem em ordem de desbloqueio dos jogadores
                          //sRITES dO SOM
    public Sprite img_comSom;///imagem com som si na config
    public Sprite img_semSom;///imagem sem som na config
    private int comSom;///Para saber se esta com som ou n
                       //Botao de som
    public Button buttonSom;
    //CLipes de som
    public AudioClip clickSound;
    public AudioClip transicaoMenuSound;
    public AudioClip compraSound;
    public AudioClip semDinheiroSound;
    public AudioClip selecionandoSound;
    public AudioClip musicMenu;
    //Inteiros para efetuar a movimentação de personagens e fases na escolha
    int selecaoAtual;
    private int selecaoAtualFase;
    //Controle de timpo para movimentas  os paineis na ativação de suas opções do menu
    float contTempoMoviPinel;
    /// <summary>
    /// Bool para fzs alguns efeitos como tocar som  etc, quando eles sao verdadeiros
    /// </summary>
    bool clicouNoStart;
    bool selectPlayer;
    bool voltar;
    bool irSelecetFase;
    bool selectInfo;
    bool selctConfig;
    //Moedas
    public Text coins;///Text pra txoca das coins
    int coinsInt;///Inteiro para coins
                 //BOOOLS pras moedas de recompensa
    public bool mostrouAnuncio;///Bool p/ quando mostrar o anuncio
    //Bool pra saber quando clica em sava ou carrega
    public bool salvarDadosNaNuvem;///Save
    public bool carregarDadosDaNuvem;///Load
                                     //Botões da escolha de Player e Fase
    public Button buttonConfig;
    public Button buttonProximo;
    public Button buttonAnterior;
    public Button buttonSelecionar;
    public Button buttonProximoFase;
    public Button buttonAnteriorFase;
    public Button buttonSelecionarFase;
    //Botão Ok para fechar o painel de ganhar moedas
    public Button buttonOkGanhaMoedas;
    //Imagem de brilho quando entra o painel para ganhar moedas
    public Image glowAds;///Imagem do brelho que mostra na recompensa
                         //somente para deixa uma variavel que controla a velocidade de movimento
    public float velocidadeMovimento;///velocidade painel
    /// <summary>
    /// Referencia para atulizar a fase que escolher
    /// </summary>
    public GameObject fundoMenu;
    private void Awake()
    {
        //Dando false pra variavel
        voltar = false;
        //Setando bool pra falso pra nao chamar la de começo
        clicouNoStart = false;
        selectPlayer = false;
        irSelecetFase = false;
        selectInfo = false;
        mostrouAnuncio = false;
        selctConfig = false;
        //Bool de save e loadda nuvem
        salvarDadosNaNuvem = false;
        carregarDadosDaNuvem = false;
        //Pegando valor de coins
        coins.text = PlayerPrefs.GetInt("coins").ToString();
        coinsInt = PlayerPrefs.GetInt("coins");
        ///Valor de som se ta ou n
        comSom = PlayerPrefs.GetInt("TemSom");
        //Zerando tems para movimentação do paineis
        contTempoMoviPinel = 0;
        //Instanciando a seleção e da fase para saber qual esta escolhida
        selecaoAtual = PlayerPrefs.GetInt("EscolhaPlayer");
        selecaoAtualFase = PlayerPrefs.GetInt("EscolhaFase");
        //Instanciando se o personagem ja tem ou não no menu
        SelecionandoPersonagem();
        //Instanciando se a fase ja tem ou nao no menu
        SelecionandoFase();
        //trocando imagem do som se tem ou n
        if (comSom == 1)
        {
            buttonSom.image.sprite = img_comSom;
            //Tocar som de fundo do menu
            AudioMananger.instancieAudioMananger.PlaySingleMusic(musicMenu);
        }
        else
        {
            buttonSom.image.sprite = img_semSom;
        }
        //todos os paineis desativados depois ativados apenas 
        //apagando todos que nao precisam
        painelPer.SetActive(false);
        painelFase.SetActive(false);
        painelInfo.SetActive(false);
        painelInicio.SetActive(true);
        painelConfig.SetActive(false);
        ///Setando a posição inicial dos paineis
        painelMenu.transform.position = new Vector3(posicaoInicial.transform.position.x, posicaoInicial.transform.position.y, painelMenu.transform.position.z);
        //Mudando texto na tela fazendo refrencia no inspector da camera
        Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
        // The sprite above and the menu music follow comSom. TemSom is then called with the stored
        // "TemSom" value already in place.
        AudioMananger.instancieAudioMananger.TemSom();
    }


    private void Start()
    {
        //Trocando fundo do menu dependendo da fase que esta ecolhida
        fundoMenu.GetComponent<FundoMenuScript>().TrocaFundo();
    }
    /// <summary>
    /// Movimento de barrer de cada paine de escolha da fase e personagem
    /// </summary>
    private void FixedUpdate()
    {
        //Rotaciona o Brilho na tela de recara moedas
        glowAds.rectTransform.Rotate(Vector3.forward * Time.deltaTime * 8f);

        //Barrer do painel de save e load até as posções que esta no inpector
        if (carregarDadosDaNuvem || salvarDadosNaNuvem)
        {
            // Lerp by a fraction of the remaining distance each step, so the panel eases in and
            // never lands exactly. With velocidadeMovimento 5 and a 0.02 s step it covers 10% of
            // the gap per step.
            painelYesNo.transform.position = Vector2.Lerp(painelYesNo.transform.position, posicaoInicial.transform.position, velocidadeMovimento * Time.deltaTime);
        }
        else if(!carregarDadosDaNuvem && !salvarDadosNaNuvem)
        {
            // The panel slides back only while it sits at least 0.2 below posicaoParaGanhaMoeda.
            // Once within 0.2 it stops moving instead of creeping toward the target forever.
            if (painelYesNo.transform.position.y <= posicaoParaGanhaMoeda.transform.position.y - .2d)
            {
                painelYesNo.transform.position = Vector2.Lerp(painelYesNo.transform.position, posicaoParaGanhaMoeda.transform.position, velocidadeMovimento * Time.deltaTime);
            }
        }


        //Barrer do painel de ganhar dinheiro
        if (mostrouAnuncio)
        {
            painelGanhaMoeda.transform.position = Vector2.Lerp(painelGanhaMoeda.transform.position, posicaoInicial.transform.position, velocidadeMovimento * Time.deltaTime);
        }
        else if (!mostrouAnuncio)
        {
            // Same 0.2 margin as the yes/no panel. Both panels return to posicaoParaGanhaMoeda.
            if (painelGanhaMoeda.transform.position.y <= posicaoParaGanhaMoeda.transform.position.y - .2d)
            {
                painelGanhaMoeda.transform.position = Vector2.Lerp(painelGanhaMoeda.transform.position, posicaoParaGanhaMoeda.transform.position, velocidadeMovimento * Time.deltaTime);
            }
        }

        //Barrer do painel principal
        if (clicouNoStart)
        {
            painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, fimPoitionPainel.transform.position, velocidadeMovimento * Time.deltaTime);
        }
        // These flags are not exclusive. If two were set at once, both Lerps would pull painelMenu
        // in the same step. The contTempoMoviPinel lock in the buttons keeps a second flag from
        // being set mid-transition.
        if (selectPlayer)
        {
            painelPer.SetActive(true);
            painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, posicaoParaEscolhaPlayer.transform.position, velocidadeMovimento * Time.deltaTime);
        }
        // painelInicio is turned on before the slide back so it is visible while arriving. The
        // other panels are hidden only after one second, in VoltarIsTrue.
        if (voltar)
        {
            painelInicio.SetActive(true);
            painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, posicaoInicial.transform.position, velocidadeMovimento * Time.deltaTime);
        }
        if (irSelecetFase)
        {
            painelFase.SetActive(true);
            painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, posicaoParaEscolherFase.transform.position, velocidadeMovimento * Time.deltaTime);
        }
        if (selectInfo)
        {
            painelInfo.SetActive(true);
            painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, posicaoParaInfo.transform.position, velocidadeMovimento * Time.deltaTime);
        }
        if (selctConfig)
        {
            painelConfig.SetActive(true);
            painelMenu.transform.position = Vector2.Lerp(painelMenu.transform.position, posicaoPainelConfig.transform.position, velocidadeMovimento * Time.deltaTime);
        }
    }
    /// <summary>
    /// Onde faz as chamadas dos metodos que precisam do tocar do time para funcionar
    /// </summary>
    void Update()
    {
        //Chamando metodo q usa o time do deltatime
        IndoProJogo();
        //Aqui verifica se valor das coins mudou pra mudar o texto
        if (coinsInt != PlayerPrefs.GetInt("coins"))
        {
            coins.text = PlayerPrefs.GetInt("coins").ToString();
            coinsInt = PlayerPrefs.GetInt("coins");
        }
        //Metodo que traz do personagem
        SelectPlaerIsTrue();
        //Metodo que traz da fase
        SelectFaseIsTrue();
        //Metodo de voltar
        VoltarIsTrue();
        //Metodo que traz informações
        SelectInfoIsTrue();
        //Metodo que traz das configs
        selectConfigIsTrue();
    }
    /// <summary>
    /// Botao de save na tela de config
    /// </summary>
    public void ButtonSalvarNuvem()
    {
        // Only one of save or load can be pending at a time. The panel is snapped to its start
        // position and then slides in through FixedUpdate.
        if (contTempoMoviPinel == 0 && salvarDadosNaNuvem == false && carregarDadosDaNuvem == false)
        {
            painelYesNo.transform.position = posicaoParaGanhaMoeda.transform.position;
            salvarDadosNaNuvem = true;
            //Mudando texto na tela fazendo refrencia no inspector da camera
            Camera.main.GetComponent<TextoPersonagensEscolhaScript>().TrocaTextoPainelYesOurNo();
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    /// <summary>
    /// botão de load na tela de config
    /// </summary>
    public void ButtonCarregarNuvem()
    {
        if (contTempoMoviPinel == 0 && salvarDadosNaNuvem == false && carregarDadosDaNuvem == false)
        {
            painelYesNo.transform.position = posicaoParaGanhaMoeda.transform.position;
            carregarDadosDaNuvem = true;
            //Mudando texto na tela fazendo refrencia no inspector da camera
            Camera.main.GetComponent<TextoPersonagensEscolhaScript>().TrocaTextoPainelYesOurNo();
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    /// <summary>
    /// Runs whichever of load or save is pending. Clearing the flag makes FixedUpdate slide the
    /// yes/no panel back out.
    /// </summary>
    public void ButtonAceitar()
    {
        if (contTempoMoviPinel == 0)
        {
            if (carregarDadosDaNuvem)
            {
                GPG_CloudSaveSystem.Instance.LoadData();
                carregarDadosDaNuvem = false;
            }
            if (salvarDadosNaNuvem)
            {
                GPG_CloudSaveSystem.Instance.SaveDataOnCloud();
                salvarDadosNaNuvem = false;
            }
            //Mudando texto na tela fazendo refrencia no inspector da camera
            Camera.main.GetComponent<TextoPersonagensEscolhaScript>().TrocaTextoPainelYesOurNo();
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    /// <summary>
    /// Cancels both pending requests. This one is not gated by contTempoMoviPinel.
    /// </summary>
    public void ButtonNegar()
    {
        carregarDadosDaNuvem = false;
        salvarDadosNaNuvem = false;
        AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
    }
    public int GetSelecaoPer()
    {
        return selecaoAtual;
    }
    /// <summary>
    /// Clearing mostrouAnuncio lets FixedUpdate slide the reward panel back.
    /// </summary>
    public void ButtonOKGanhaMoeda()
    {
        if (contTempoMoviPinel == 0)
        {
            mostrouAnuncio = false;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    /// <summary>
    /// Toggles between 1 (sound on) and 0 (off). The value is stored in "TemSom" before
    /// AudioMananger.TemSom is called. The click sound plays only when turning sound on.
    /// </summary>
    public void ButtonMudaSom()
    {
        if (contTempoMoviPinel == 0 && comSom == 0)
        {
            comSom = 1;
            buttonSom.image.sprite = img_comSom;
            PlayerPrefs.SetInt("TemSom", comSom);
            AudioMananger.instancieAudioMananger.TemSom();
            AudioMananger.instancieAudioMananger.PlaySingle(clickSound);

            AudioMananger.instancieAudioMananger.PlaySingleMusic(musicMenu);
        }
        else if (contTempoMoviPinel == 0 && comSom == 1)
        {
            comSom = 0;
            PlayerPrefs.SetInt("TemSom", comSom);
            AudioMananger.instancieAudioMananger.TemSom();

            buttonSom.image.sprite = img_semSom;
        }
    }
    public void SelectConfig()
    {
        if (contTempoMoviPinel == 0)
        {
            selctConfig = true;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    public void SelectPlayer()
    {
        if (contTempoMoviPinel == 0)
        {
            selectPlayer = true;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    public void SelectInfo()
    {
        if (contTempoMoviPinel == 0)
        {
            selectInfo = true;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }

    public void SelectFase()
    {
        if (contTempoMoviPinel == 0)
        {
            irSelecetFase = true;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    public void CarregaSceneStart()
    {
        if (contTempoMoviPinel == 0)
        {
            clicouNoStart = true;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }

    public void Voltar()
    {
        if (contTempoMoviPinel == 0)
        {
            voltar = true;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    /// <summary>
    /// Sets the same flag as SelectPlayer, so returning to character choice uses the same
    /// one-second transition.
    /// </summary>
    public void VoltarSelectPlayer()
    {
        if (contTempoMoviPinel == 0)
        {
            selectPlayer = true;
            AudioMananger.instancieAudioMananger.PlaySingle(transicaoMenuSound);
        }
    }
    /// <summary>
    /// The click always plays. The index moves only when idle and not already on the last entry.
    /// The display refresh below runs even while a transition is locked.
    /// </summary>
    public void ButtonProximo()
    {
        AudioMananger.instancieAudioMananger.PlaySingle(clickSound);

        if (contTempoMoviPinel == 0)
        {
            if (selecaoAtual < imagensEscolhaPersonagem.Length - 1)
            {
                selecaoAtual = selecaoAtual + 1;
                // Browsing onto an owned character makes it the active choice right away. No
                // button press is needed.
                SelecionarPlayer();
            }
            else
            {
                AudioMananger.instancieAudioMananger.PlaySingle(semDinheiroSound);
            }
        }
        SelecionandoPersonagem();
        Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
    }
    public void ButtonAnterior()
    {
        AudioMananger.instancieAudioMananger.PlaySingle(clickSound);

        if (contTempoMoviPinel == 0)
        {
            if (selecaoAtual > 0)
            {
                selecaoAtual = selecaoAtual - 1;
                SelecionarPlayer();
            }
            else
            {
                AudioMananger.instancieAudioMananger.PlaySingle(semDinheiroSound);
            }
        }
        SelecionandoPersonagem();
        Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
    }
    /// <summary>
    /// Applies the browsed character if it is owned, differs from the current choice and is not the
    /// last entry. The last entry is never chosen.
    /// </summary>
    void SelecionarPlayer()
    {
        if (selecaoAtual != PlayerPrefs.GetInt("EscolhaPlayer") && PlayerPrefs.GetInt("perComprado" + selecaoAtual) == 1 && selecaoAtual != imagensEscolhaPersonagem.Length - 1)
        {
            DataScript.escolhaPersonagem = selecaoAtual;
            PlayerPrefs.SetInt("EscolhaPlayer", selecaoAtual);
        }
        else if (selecaoAtual == PlayerPrefs.GetInt("EscolhaPlayer") && PlayerPrefs.GetInt("perComprado" + selecaoAtual) == 1)
        {
        }
        SelecionandoPersonagem();
    }
    public void ButtonSelecionar()
    {
        if (contTempoMoviPinel == 0)
        {
            // Purchase requires all of these: not the last entry, not the current choice, not
            // owned, and enough coins. valorPer must have an entry for every index except the
            // last.
            if (selecaoAtual != imagensEscolhaPersonagem.Length - 1 && selecaoAtual != PlayerPrefs.GetInt("EscolhaPlayer") && PlayerPrefs.GetInt("perComprado" + selecaoAtual) == 0 && PlayerPrefs.GetInt("coins") >= valorPer[selecaoAtual])
            {
                DataScript.escolhaPersonagem = selecaoAtual;
                // Coins are taken from both DataScript and PlayerPrefs. Update then sees the
                // change and refreshes the text. Example: 500 coins, price 300, leaves 200.
                DataScript.coins -= valorPer[selecaoAtual];
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - valorPer[selecaoAtual]);
                PlayerPrefs.SetInt("EscolhaPlayer", selecaoAtual);
                PlayerPrefs.SetInt("perComprado" + selecaoAtual, 1);
                AudioMananger.instancieAudioMananger.PlaySingle(compraSound);
            }
            else if (selecaoAtual != imagensEscolhaPersonagem.Length - 1 && selecaoAtual != PlayerPrefs.GetInt("EscolhaPlayer") && PlayerPrefs.GetInt("perComprado" + selecaoAtual) == 0 && PlayerPrefs.GetInt("coins") < valorPer[selecaoAtual])
            {
                AudioMananger.instancieAudioMananger.PlaySingle(semDinheiroSound);
            }
        }
        SelecionandoPersonagem();
        Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
    }
    public void ButtonProximoFase()
    {
        AudioMananger.instancieAudioMananger.PlaySingle(clickSound);

        if (contTempoMoviPinel == 0)
        {
            if (selecaoAtualFase < imagensEscolhaFase.Length - 1)
            {
                selecaoAtualFase = selecaoAtualFase + 1;
                // Browsing stages applies the new stage at once, except the last entry, which is
                // never chosen.
                ButtonSelecionarFase();
            }
            else
            {
                AudioMananger.instancieAudioMananger.PlaySingle(semDinheiroSound);
            }
        }
        SelecionandoFase();
        Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
    }

    public void ButtonAnteriorFase()
    {
        AudioMananger.instancieAudioMananger.PlaySingle(clickSound);

        if (contTempoMoviPinel == 0)
        {
            if (selecaoAtualFase > 0)
            {
                selecaoAtualFase = selecaoAtualFase - 1;
                ButtonSelecionarFase();
            }
            else
            {
                AudioMananger.instancieAudioMananger.PlaySingle(semDinheiroSound);
            }
        }
        SelecionandoFase();
        Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
    }
    public void ButtonSelecionarFase()
    {
        // The stage index is compared with DataScript.escolhaFase, not PlayerPrefs. Choosing a
        // stage updates both and redraws the menu background.
        if (contTempoMoviPinel == 0 && selecaoAtualFase != DataScript.escolhaFase && selecaoAtualFase != imagensEscolhaFase.Length - 1)
        {
            DataScript.escolhaFase = selecaoAtualFase;
            PlayerPrefs.SetInt("EscolhaFase", selecaoAtualFase);
            fundoMenu.GetComponent<FundoMenuScript>().TrocaFundo();
        }
        else
        {
        }
        SelecionandoFase();
        Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
    }
    /// <summary>
    /// Colours state: green means current, yellow frame means not bought, dimmed means the last
    /// entry. Previous and next arrows dim at index 0 and at the last index.
    /// </summary>
    void SelecionandoPersonagem()
    {
        if (selecaoAtual != PlayerPrefs.GetInt("EscolhaPlayer") && PlayerPrefs.GetInt("perComprado" + selecaoAtual) == 1)
        {
            // An owned character that is not the current choice. The button shows the bought
            // sprite and is not clickable, because browsing already selects it.
            buttonSelecionar.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            buttonSelecionar.GetComponent<Image>().sprite = comprado;
            quadroPer.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            buttonSelecionar.interactable = false;
        }
        else if (selecaoAtual != PlayerPrefs.GetInt("EscolhaPlayer") && PlayerPrefs.GetInt("perComprado" + selecaoAtual) == 0 && selecaoAtual != imagensEscolhaPersonagem.Length - 1)
        {
            buttonSelecionar.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            buttonSelecionar.GetComponent<Image>().sprite = naoComprado;
            quadroPer.GetComponent<Image>().color = new Color(1, 1, 0, 1);
            buttonSelecionar.interactable = true;
        }
        else if (selecaoAtual == PlayerPrefs.GetInt("EscolhaPlayer") && PlayerPrefs.GetInt("perComprado" + selecaoAtual) == 1)
        {
            buttonSelecionar.GetComponent<Image>().color = new Color(0, 1, 0, .4f);
            buttonSelecionar.GetComponent<Image>().sprite = comprado;
            quadroPer.GetComponent<Image>().color = new Color(0, 1, 0, 1);
            buttonSelecionar.interactable = false;
        }
        else if (selecaoAtual == imagensEscolhaPersonagem.Length - 1)
        {
            buttonSelecionar.GetComponent<Image>().color = new Color(1, 1, 1, 0.4f);
            buttonSelecionar.GetComponent<Image>().sprite = comprado;
            quadroPer.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        // The sprite is set in every branch. An index outside the array throws here, for example
        // if saved data points past a shortened array.
        if (selecaoAtual == 0)
        {
            image.sprite = imagensEscolhaPersonagem[selecaoAtual];
            buttonAnterior.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
            buttonProximo.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else if (selecaoAtual > 0 && selecaoAtual < imagensEscolhaPersonagem.Length - 1)
        {
            image.sprite = imagensEscolhaPersonagem[selecaoAtual];
            buttonAnterior.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
            buttonProximo.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else if (selecaoAtual >= imagensEscolhaPersonagem.Length - 1)
        {
            image.sprite = imagensEscolhaPersonagem[selecaoAtual];
            buttonAnterior.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            buttonProximo.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        }
    }
    void SelecionandoFase()
    {
        // Same colour rules as characters, without purchase: green for current and dimmed for the
        // last entry.
        if (selecaoAtualFase != DataScript.escolhaFase && selecaoAtualFase != imagensEscolhaFase.Length - 1)
        {
            buttonSelecionarFase.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            quadroStage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else if (selecaoAtualFase == imagensEscolhaFase.Length - 1)
        {
            buttonSelecionarFase.GetComponent<Image>().color = new Color(1, 1, 1, 0.4f);
            quadroStage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else if (selecaoAtualFase == DataScript.escolhaFase)
        {
            buttonSelecionarFase.GetComponent<Image>().color = new Color(0, 1, 0, .4f);
            quadroStage.GetComponent<Image>().color = new Color(0, 1, 0, 1);
        }
        if (selecaoAtualFase == 0)
        {
            imageFase.sprite = imagensEscolhaFase[selecaoAtualFase];
            buttonAnteriorFase.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
            buttonProximoFase.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else if (selecaoAtualFase > 0 && selecaoAtualFase < imagensEscolhaFase.Length - 1)
        {
            imageFase.sprite = imagensEscolhaFase[selecaoAtualFase];
            buttonAnteriorFase.GetComponent<Image>().color = new Color(1, 1, 1, 1f);
            buttonProximoFase.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else if (selecaoAtualFase >= imagensEscolhaFase.Length - 1)
        {
            imageFase.sprite = imagensEscolhaFase[selecaoAtualFase];
            buttonAnteriorFase.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            buttonProximoFase.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
        }
    }
    /// <summary>
    /// Each *IsTrue method ends its transition after one second of accumulated deltaTime. It resets
    /// the lock to 0 and hides the panels that are off screen.
    /// </summary>
    void VoltarIsTrue()
    {
        if (voltar)
        {
            contTempoMoviPinel += Time.deltaTime;
            // The one-second cutoff is independent of velocidadeMovimento. A slow speed can leave
            // the panel short of its target when input unlocks.
            if (contTempoMoviPinel >= 1f)
            {
                contTempoMoviPinel = 0;
                voltar = false;
                painelConfig.SetActive(false);
                painelPer.SetActive(false);
                painelFase.SetActive(false);
                painelInfo.SetActive(false);
            }
        }
    }
    void selectConfigIsTrue()
    {
        if (selctConfig)
        {
            contTempoMoviPinel += Time.deltaTime;
            if (contTempoMoviPinel >= 1f)
            {
                contTempoMoviPinel = 0;
                selctConfig = false;
                painelFase.SetActive(false);
                painelPer.SetActive(false);
                painelInfo.SetActive(false);
                painelInicio.SetActive(false);
            }
        }
    }
    void SelectPlaerIsTrue()
    {
        if (selectPlayer)
        {
            contTempoMoviPinel += Time.deltaTime;
            if (contTempoMoviPinel >= 1f)
            {
                contTempoMoviPinel = 0;
                selectPlayer = false;
                painelConfig.SetActive(false);
                painelFase.SetActive(false);
                // painelFase is deactivated twice here.
                painelFase.SetActive(false);
                painelInicio.SetActive(false);
            }
        }
    }
    void SelectFaseIsTrue()
    {
        if (irSelecetFase)
        {
            contTempoMoviPinel += Time.deltaTime;
            if (contTempoMoviPinel >= 1f)
            {
                contTempoMoviPinel = 0;
                irSelecetFase = false;
                painelConfig.SetActive(false);
                painelPer.SetActive(false);
                painelInfo.SetActive(false);
                painelInicio.SetActive(false);
            }
        }
    }
    void SelectInfoIsTrue()
    {
        if (selectInfo)
        {
            contTempoMoviPinel += Time.deltaTime;
            if (contTempoMoviPinel >= 1f)
            {
                contTempoMoviPinel = 0;
                selectInfo = false;
                painelConfig.SetActive(false);
                painelPer.SetActive(false);
                painelFase.SetActive(false);
                painelInicio.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Start sequence. After 0.8 s the black screen alpha drops 0.4 per second and the music volume
    /// drops 1 per second. From alpha 1 it takes about (1 - 0.02) / 0.4 ≈ 2.45 s more to reach the
    /// load threshold.
    /// </summary>
    void IndoProJogo()
    {
        if (clicouNoStart)
        {
            contTempoMoviPinel += Time.deltaTime;
            if (contTempoMoviPinel >= 0.8d)
            {
                telaPrtea.GetComponent<Image>().color -= new Color(0, 0, 0, .4f) * Time.deltaTime;
                AudioMananger.instancieAudioMananger.musicSound.volume -= Time.deltaTime;
            }
            // This check runs every frame once Start is pressed, not only after 0.8 s. An image
            // whose alpha is already at or below 0.02 loads at once.
            if (telaPrtea.GetComponent<Image>().color.a <= 0.02f)
            {
                // "PrimeiraVez" equal to 1 goes to the chosen stage, and anything else, including
                // a missing key, goes to the tutorial. Stage index 0 loads scene "Fase1".
                if (PlayerPrefs.GetInt("PrimeiraVez") == 1)
                {
                    SceneManager.LoadScene("Fase" + (PlayerPrefs.GetInt("EscolhaFase") + 1));
                }
                else
                {
                    Tutorial();
                }
            }
        }
    }
    public void Tutorial()
    {
        SceneManager.LoadScene("Tutorial");
    }
}
