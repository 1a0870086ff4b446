using UnityEngine;

/// <summary>
/// Shared enemy loop. Subclasses call StarSecundario, UpdateSecundario and FixedUpdateSecundario
/// from their own Unity callbacks and supply MovimentodoFixed and MovimentoDoUpdate.
/// </summary>
public abstract class InimigoBaseScript : MonoBehaviour {

    //Animator e o sprite do inimigo
    protected Animator anim;
    protected SpriteRenderer sprite;

    //O objeto player e o ojeto colisor de ataque do inimigo
    protected GameObject player;
    public GameObject colisorAtack;

    //Sangue que o inimigo instacia quando morre
    public GameObject sabgue;
    protected GameObject sabgueDestruir;

    //PocaSangue para instaciar trilha de sangue quando morre
    public GameObject pocaSangue;

    //Prefabs do inimigo de pecas para por os rigidbodys nos devidos local
    public CabecaInimigoScript cabeca;
    protected CabecaInimigoScript cabecaDestruir;
    public CabecaInimigoScript braco1;
    public CabecaInimigoScript braco2;
    protected CabecaInimigoScript braco1Destruir;
    protected CabecaInimigoScript braco2Destruir;
    public CabecaInimigoScript perna1;
    public CabecaInimigoScript perna2;
    protected CabecaInimigoScript perna1Destruir;
    protected CabecaInimigoScript perna2Destruir;
    public CabecaInimigoScript arma;
    protected CabecaInimigoScript armaDestruir;



    protected Rigidbody2D rg2D;

    //Jato de sangue rapido que o inimigo instacia quando morre
    public GameObject spawnadorSangue;
    public GameObject sangueRapido;
    protected GameObject sangueRapidoDestruir;

    //Angulo para determinar as animações 
    protected float angle;

    // Speed do movimento
    public float moveSpeed;

    //Variavel para para poder por uma poça de sangue no chão
    private bool temsangue;

    //Timer para determinar as animações de morte
    protected float contTempoMorte;

    //Local do spawn
    public GameObject spawnador;

    //Pontos contados quando morte
    public int pontos;

    //float para contar o quando espera para atacar
    protected float contTempoAtack;

    //Distancia Jogador inimigo
    protected float distanciaInimigoPlayer;

    //Atack que o inimigo emite quando entra em modo de ataque
    public AudioClip audioAttack1;










    
    //GERAL PARA TODOS OS INIMIGOS   //GERAL PARA TODOS OS INIMIGOS


    //Esse start é Secundario
    protected virtual void StarSecundario()
    {
        
        contTempoMorte = 0;
        //Achar o animator e o Sprite no Componente do objeto


        anim = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        
        
        rg2D = GetComponent<Rigidbody2D>();

        
        

        
        // Needs an object tagged Player in the scene, because every enemy routine reads it. The
        // first one found is used.
        player = GameObject.FindGameObjectWithTag("Player");

        //Determinar que não tem sangue por enquanto
        temsangue = false;
    }

    //Fixedupdate Secundário
    protected virtual void FixedUpdateSecundario()
    {


        //Caso o inimigo não tenha "morrido" e não esteja pausado, ele segue a rotina para se movimentar e morrer
        if (!anim.GetBool("Morte") && !Camera.main.GetComponent<ControleJogoScript>().PauseGet && !player.GetComponent<Animator>().GetBool("Morte"))
        {

            MovimentodoFixed();
            

        }

    }





    //Este Update é secundário
    protected virtual void UpdateSecundario()
    {
        //Caso o inimigo não tenha "morrido" e não esteja pausado, ele segue a rotina para se movimentar e morrer
        if (!anim.GetBool("Morte") && !Camera.main.GetComponent<ControleJogoScript>().PauseGet && !player.GetComponent<Animator>().GetBool("Morte"))
        {
            // After moving, the sorting order is -(int)(y*4). For example, y = 1.3 gives -5, so
            // enemies lower on screen draw in front.
            MovimentoDoUpdate();

            //Determina a ordem dendo inimigo para ele ir na ordem dos objetos
            sprite.sortingOrder = ((int)(transform.position.y * 4)) * -1;
        }
        //Caso o inimigo esteja "morrendo" e não estiver pausado, ele segue a rotina animação de "morte" e recebe os pontos do player
        else if (anim.GetBool("Morte") && !Camera.main.GetComponent<ControleJogoScript>().PauseGet) 
        {
            contTempoMorte += Time.deltaTime;

            // Run-once guard: the collider is disabled at the end of this block, so parts and
            // rewards spawn a single time.
            if(gameObject.GetComponent<CircleCollider2D>().enabled)
            {
                //Caso o Player atire o inimigo nao explode, caso ele morra de explosao o inimigo explode na morte
                if (!anim.GetBool("Explosao"))
                {
                    //instanciar a cabeca e o sangue
                    cabecaDestruir = Instantiate(cabeca, spawnadorSangue.transform.position, cabeca.transform.rotation);
                    sabgueDestruir = Instantiate(sabgue, spawnadorSangue.transform.position, sabgue.transform.rotation);
                }
                else
                {
                    //instanciar as partes da cabeca e do braco
                    cabecaDestruir = Instantiate(cabeca, spawnadorSangue.transform.position, cabeca.transform.rotation);
                    // Explosion deaths scatter parts at fixed offsets from spawnadorSangue: the
                    // arm 0.5 left and 0.2 down, the leg 0.3 left and 0.5 down.
                    braco1Destruir = Instantiate(braco1, new Vector3(spawnadorSangue.transform.position.x - 0.5f, spawnadorSangue.transform.position.y - 0.2f), cabeca.transform.rotation);
                    perna1Destruir = Instantiate(perna1, new Vector3(spawnadorSangue.transform.position.x - 0.3f, spawnadorSangue.transform.position.y - 0.5f), cabeca.transform.rotation);
                    armaDestruir = Instantiate(arma, spawnadorSangue.transform.position, cabeca.transform.rotation);
                }



                sangueRapidoDestruir = Instantiate(sangueRapido, spawnadorSangue.transform.position, sangueRapido.transform.rotation);

                //Inverter peça caso esteja virado para direita ou esquerda
                cabecaDestruir.sprite.flipX = anim.GetBool("Virado_270g");

                // braco1Destruir is set only on the explosion path, so it stands for all the extra
                // parts.
                if (braco1Destruir != null)
                {
                    armaDestruir.sprite.flipX = anim.GetBool("Virado_270g");
                    braco1Destruir.sprite.flipX = anim.GetBool("Virado_270g");
                    perna1Destruir.sprite.flipX = anim.GetBool("Virado_270g");
                }

                //Recebe os pontos e os coins
                Camera.main.GetComponent<ControleJogoScript>().RecebePontos(pontos * player.GetComponent<PlayerBaseScript>().ContInimigosMortos);
                // Coins are the kill count times multiplicadorMoeda, e.g. 3 kills with a
                // multiplier of 2 gives 6.
                Camera.main.GetComponent<ControleJogoScript>().RecebeCoins(player.GetComponent<PlayerBaseScript>().ContInimigosMortos * player.GetComponent<PlayerBaseScript>().multiplicadorMoeda);
                gameObject.GetComponent<CircleCollider2D>().enabled = false;
            }

            // Each frame the spawned pieces copy the body's alpha, so they fade with it in Morte.
            if (cabecaDestruir != null)
            {
               
                //Alpha da cabeca na morte
                cabecaDestruir.sprite.color = (new Color(1, 1, 1, sprite.color.a));
                
            }
            if (braco1Destruir != null)
            {
                
                braco1Destruir.sprite.color = (new Color(1, 1, 1, sprite.color.a));
                

                //Alpha das pecas na morte
                perna1Destruir.sprite.color = (new Color(1, 1, 1, sprite.color.a));
                armaDestruir.sprite.color = (new Color(1, 1, 1, sprite.color.a));
                
            }
            

            anim.SetBool("Andando", false);
            anim.SetBool("Atack", false);


            Morte();
        
        }

        //Caso o jogo esteja pausado, o inimigo para de fazer a animação
        if (Camera.main.GetComponent<ControleJogoScript>().PauseGet || player.GetComponent<Animator>().GetBool("MorteFim"))
        {
            anim.speed = 0f;
        }
        else if (!Camera.main.GetComponent<ControleJogoScript>().PauseGet)
        {
            anim.speed = 1f;
        }

    }

    //Recebe o spawn que criou o inimigo
    public void RecebeLocalSpawn(GameObject _spawnador)
    {
        spawnador = _spawnador;
    }

    protected virtual void Morte()
    {


        // -14 keeps the corpse behind living units.
        sprite.sortingOrder = -14;

        if (contTempoMorte > 0.21f)
        {
            Destroy(sangueRapidoDestruir);
        }

        // One puddle, 0.3 below the body, after 1 s, and only for non-explosion deaths.
        if (contTempoMorte > 1 && !temsangue && !anim.GetBool("Explosao"))
        {
            Instantiate(pocaSangue, new Vector2(transform.position.x, transform.position.y - 0.3f), Quaternion.Euler(Random.Range((0), 280), 0f, 0f));
            temsangue = true;
        }
        // The last second fades alpha from 1 to 0: at 4.5 s it is 0.5.
        if (contTempoMorte > 4)
        {
            sprite.color = new Color(1, 1, 1, (5 - contTempoMorte));
        }

        if (contTempoMorte > 5)
        {
            // The spawner is notified before the blood and the enemy are destroyed.
            spawnador.GetComponent<SpawnadorScript>().InimigoMorreu(anim.GetBool("Morte"));

            Destroy(sabgueDestruir);
            DestroyObject(gameObject);
        }
    }

    protected virtual void TirandoDano()
    {

    }



    /// <summary>
    /// Sets the given animation flag and the facing. Angles from -90 to 90 face 90g and the rest
    /// face 270g. At exactly 180 or -180 neither branch runs, so the facing stays as it was. Other
    /// animation flags are not cleared here.
    /// </summary>
    protected void TrocaAnimacaoOndeOlhar(float _angle, string _nomeAnimacao)
    {
        anim.SetBool(_nomeAnimacao, true);

        if ((_angle <= 90 && _angle >= -90))
        {
            anim.SetBool("Virado_90g", true);
            anim.SetBool("Virado_270g", false);

        }
        else if (_angle < -90 && _angle > -180 || _angle > 90 && _angle < 180 )
        {
            anim.SetBool("Virado_270g", true);
            anim.SetBool("Virado_90g", false);

        }

    }




    //Void da implementação secundaria do fixedupdate

    protected abstract void MovimentodoFixed();







    //Void da implementação Secundaria do Update

    protected abstract void MovimentoDoUpdate();


}
