using UnityEngine;

//Inimigos que se movimentam para a posição determinada de forma aleatoria e depois atira em direcão ao jogador

public class Inimigo4Script : InimigoBaseScript
{
    //Local do cenario para onde o inimigo anda, escolhido de forma aleatoria
    Vector2 localCenario;
    float distanciaPlayerLocalCenario;

    //Poder que o player perde de vida
    public GameObject poder;

    //Tipo de buraco ao spawnar
    public GameObject buracoChao;

    /// <summary>
    /// Spawned once at death, alongside the quick blood jet.
    /// </summary>
    public GameObject explosaoMorte;


    //Esse start é Secundario
    private void Start()
    {
        //quero startar quando criado
        StarSecundario();
        // Movement in FixedUpdate waits until TerminaNascendo clears this flag.
        anim.SetBool("Nascendo", true);

        //Criou o buraco do chão
        Instantiate(buracoChao, transform.position, buracoChao.transform.rotation);

        do
        {
            localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
            distanciaPlayerLocalCenario = Vector2.Distance(localCenario, player.transform.position);
        } while (distanciaPlayerLocalCenario < 3f);
    }

    //Fixedupdate Secundário
    private void FixedUpdate()
    {
        if (!anim.GetBool("Nascendo"))
        {
            FixedUpdateSecundario();
        }
    }





    //Esse Update é Secundario
    private void Update()
    {
        UpdateSecundario();
       

        //Esquerda Direita
        if (anim.GetBool("Virado_270g"))
        {
            sprite.flipX = true;
        }
        else
        {
            sprite.flipX = false;
        }
    }


    //Voids do Star, Update e FixedUpdate herdados de quando foi implementado em cada inimigo separado
    //Star e Update são herdados, usar das criadas nessa classe

    //Star
    protected override void StarSecundario()
    {
        base.StarSecundario();
       
    }

    //Update
    protected override void UpdateSecundario()
    {
        //Caso o inimigo não tenha "morrido" e não esteja pausado, ele segue a rotina para se movimentar e morrer
        if (!anim.GetBool("Morte") && !Camera.main.GetComponent<ControleJogoScript>().PauseGet && !player.GetComponent<Animator>().GetBool("Morte"))
        {
            MovimentoDoUpdate();
            
            //Determina a ordem dendo inimigo para ele ir na ordem dos objetos
            sprite.sortingOrder = ((int)(transform.position.y * 4)) * -1;
        }
        //Caso o inimigo esteja "morrendo" e não estiver pausado, ele segue a rotina animação de "morte" e recebe os pontos do player
        else if (anim.GetBool("Morte") && !Camera.main.GetComponent<ControleJogoScript>().PauseGet)  
        {
            // This override leaves out the base body parts and blood puddle. Death shows only the
            // explosion and the quick blood jet.
            contTempoMorte += Time.deltaTime;

            // The enabled collider acts as a run-once guard. It is disabled below, so effects and
            // rewards are granted a single time.
            if (gameObject.GetComponent<CircleCollider2D>().enabled)
            {
                //Instancia o objeto do jato rapido de sangue
                Instantiate(explosaoMorte, transform.position, explosaoMorte.transform.rotation);

                sangueRapidoDestruir = Instantiate(sangueRapido, spawnadorSangue.transform.position, sangueRapido.transform.rotation);

                // Points scale with the player's kill count, e.g. pontos 10 with 3 kills gives 30.
                // Coins equal the kill count.
                Camera.main.GetComponent<ControleJogoScript>().RecebePontos(pontos * player.GetComponent<PlayerBaseScript>().ContInimigosMortos);
                Camera.main.GetComponent<ControleJogoScript>().RecebeCoins(player.GetComponent<PlayerBaseScript>().ContInimigosMortos);
                gameObject.GetComponent<CircleCollider2D>().enabled = false;
            }
            

            anim.SetBool("Andando", false);
            anim.SetBool("Atack", false);


            Morte();
        
        }

        //Caso o jogo esteja pausado, o inimigo para de fazer a animação
        if (Camera.main.GetComponent<ControleJogoScript>().PauseGet || player.GetComponent<Animator>().GetBool("MorteFim"))
        {
            // Animation freezes while paused or after the player's MorteFim, and resumes only when
            // not paused.
            anim.speed = 0f;
        }
        else if (!Camera.main.GetComponent<ControleJogoScript>().PauseGet)
        {
            anim.speed = 1f;
        }

    }


    protected override void Morte()
    {


        // Negative order draws the corpse behind living units.
        sprite.sortingOrder = -14;

        if (contTempoMorte > 0.3f)
        {
            Destroy(sangueRapidoDestruir);
        }
        // Fades out over the last second: at 4.5 s alpha is 0.5.
        if (contTempoMorte > 4)
        {
            sprite.color = new Color(1, 1, 1, (5 - contTempoMorte));
        }

        if (contTempoMorte > 5)
        {
            // The spawner is told before the object is destroyed.
            spawnador.GetComponent<SpawnadorScript>().InimigoMorreu(anim.GetBool("Morte"));
            DestroyObject(gameObject);
        }
    }

    protected override void TirandoDano()
    {
        //Criar o prefab do poder
        Instantiate(poder, player.transform.position, poder.transform.rotation);
    }




    //Colisoes
    private void OnCollisionEnter2D(Collision2D other)
    {
        // Bouncing off an enemy or the player mirrors the target through the origin.
        if (other.gameObject.tag == "Inimigo" || other.gameObject.tag == "Player")
        {
            //Inverter local do cenario
            localCenario *= -1;
        }
        // A wall hit draws a new point without the 3-unit distance check.
        if (other.gameObject.tag == "ParedePer")
        {
            //Trocar local do cenario por outro random
            localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
        }
    }

    //Void que determina o comportamento detalhado da movimentação do inimigo
    protected override void MovimentodoFixed()
    {
        //Faz o inimigo andar para o destino random
        if (!anim.GetBool("Atack"))
        {
            transform.position = Vector2.MoveTowards(transform.position, localCenario, moveSpeed * Time.deltaTime);
        }
    }

    //Void que determina o comportamento detalhado da animação e troca de animações do inimigo
    protected override void MovimentoDoUpdate()
    {

        //Verifica a distancia do inimigo para o player
        distanciaInimigoPlayer = Vector2.Distance(transform.position, player.transform.position);

        //Comecar a atirar quando chegar no lugar
        if (!anim.GetBool("Atack"))
        {
            // The shot starts on arrival at the wander point. The angle to the player is fixed
            // here for the whole attack.
            if (new Vector2(transform.position.x, transform.position.y) == localCenario)
            {
                anim.SetBool("Atack", true);
                anim.SetBool("Andando", false);

                //Atualizando o angulo com a posição do player antes de atacar
                Vector2 posicaDaq = (player.transform.position - transform.position);
                angle = Mathf.Atan2(posicaDaq.y, posicaDaq.x) * Mathf.Rad2Deg;

            }
        }

        //Preparar o ataque e na animação do atack
        if (anim.GetBool("Atack"))
        {
            //Mudança de variaveis para rodar o timer
            contTempoAtack += Time.deltaTime;
            
            //Troca de anim e olhar para animação atack
            TrocaAnimacaoOndeOlhar(angle, "Atack");


            //Chegou no tempo do ataque
            if (contTempoAtack >= 1)
            {
                anim.SetBool("Atack", false);
                contTempoAtack = 0;


                do
                {
                    localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
                    distanciaPlayerLocalCenario = Vector2.Distance(localCenario, player.transform.position);
                } while (distanciaPlayerLocalCenario < 3f);
            }
        }

        //Andar em direção ao alvo das suas andanças, atualizando o angulo para virar para direita ou para esquerda admitindo também a movimentação
        if (!anim.GetBool("Atack"))
        {
            Vector2 posicaDaq = (localCenario - new Vector2(transform.position.x, transform.position.y));
            angle = Mathf.Atan2(posicaDaq.y, posicaDaq.x) * Mathf.Rad2Deg;         
            TrocaAnimacaoOndeOlhar(angle, "Andando");
        }

    }

    //Funcao para tirar a animacao de "Nascendo"
    public void TerminaNascendo()
    {
        // Re-enables movement, which FixedUpdate skips while Nascendo is set.
        anim.SetBool("Nascendo", false);
    }
}
