using UnityEngine;

//O inimigo ele anda sempre em direção ao jogador e ele segue para atacar até o ataque chegar no tempo X

public class Inimigo3Script : InimigoBaseScript
{

    //timer que conta o tempo até o próximo ataque, enquanto isso o inimigo anda pelo cenario
    private float tempoProximoAtack;

    /// <summary>
    /// Wander target. Each pick lies within x -6.5..6.5 and at least 3 units from the player at the
    /// moment it is chosen.
    /// </summary>
    Vector2 localCenario;
    float distanciaPlayerLocalCenario;
    Vector2 posicaoAlvoAtack;
    
    private float localAtack_y;
    private float localAtack_X;

    /// <summary>
    /// True once the lunge target is locked for the current attack, and cleared when the attack
    /// ends.
    /// </summary>
    private bool atacou;
    /// <summary>
    /// Seconds of wind-up before the lunge. The lunge phase then runs until three times this value.
    /// </summary>
    private float speedReacaoAtack;


    //Esse start é Secundario
    private void Start()
    {
        //quero startar quando criado
        StarSecundario();
        
        speedReacaoAtack = 1f;
        // Starting below 3 makes the enemy wander for about one second before it starts chasing
        // the player.
        tempoProximoAtack = 2.0f;

        atacou = false;
        // Keeps drawing points until one is at least 3 units from the player.
        do
        {
            localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
            distanciaPlayerLocalCenario = Vector2.Distance(localCenario, player.transform.position);
        } while (distanciaPlayerLocalCenario < 3f);
    }

    //Fixedupdate Secundário
    private void FixedUpdate()
    {
        FixedUpdateSecundario();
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


        //If para Aumentar a velocidadade do ataque
        if (speedReacaoAtack >= 0.35f && Camera.main.GetComponent<ControleJogoScript>().TempoGet > 40)
        {
            // The wind-up shortens as game time T grows: 1 - (1 + T/40) * 0.02. At T = 80 that is
            // 0.94, and it reaches 0.35 around T = 1260, where it stays.
            speedReacaoAtack = Mathf.Max(0.35f, 1f - ((1f - ((Camera.main.GetComponent<ControleJogoScript>().TempoGet / 40) * -1f)) * 0.02f));
        }
        else if (speedReacaoAtack < 0.35)
        {
            speedReacaoAtack = 0.35f;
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
        base.UpdateSecundario();
        
    }

    protected override void TirandoDano()
    {
    }

  



    //Colisoes
    private void OnCollisionEnter2D(Collision2D other)
    {
        // && binds tighter than ||. Another enemy always mirrors the wander target through the
        // origin, but the player only does so while this enemy is not attacking.
        if (other.gameObject.tag == "Inimigo" || other.gameObject.tag == "Player" && !anim.GetBool("Atack"))
        {
            localCenario *= -1;
        }

        // Kills the player on contact during the lethal window, unless the player is in its own
        // attack with TempoAtack at 0.7 or less, or this enemy was blown up by the player's revive.
        if (!anim.GetBool("Explosao") && (other.gameObject.tag == "Player" && anim.GetBool("AtackMesmo") && player.GetComponent<PlayerBaseScript>().TempoAtack > 0.7f || other.gameObject.tag == "Player" && anim.GetBool("AtackMesmo") && !player.GetComponent<Animator>().GetBool("Atack")))
        {
            player.GetComponent<Animator>().SetBool("Andando", false);
            player.GetComponent<Animator>().SetBool("Atack", false);

            player.GetComponent<Animator>().SetBool("Morte", true);
            
        }

    }

    //Void que determina o comportamento detalhado da movimentação do inimigo
    protected override void MovimentodoFixed()
    {
        // Lunge: eases toward the locked target at three times the walking speed, only after the
        // wind-up has passed.
        if (anim.GetBool("Atack") && contTempoAtack >= speedReacaoAtack && atacou)
        {
            transform.position = Vector2.Lerp(transform.position, posicaoAlvoAtack, moveSpeed * 3f * Time.deltaTime);
            
        }
        // Above 3 s since the last attack it chases the player. Below that it walks to the wander
        // target.
        if (!anim.GetBool("Atack") && tempoProximoAtack > 3f)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, moveSpeed * Time.deltaTime);  
        }
        else if (!anim.GetBool("Atack") && tempoProximoAtack < 3f)
        {
            transform.position = Vector2.MoveTowards(transform.position, localCenario, moveSpeed * Time.deltaTime);
        }
    }

    //Void que determina o comportamento detalhado da animação e troca de animações do inimigo
    protected override void MovimentoDoUpdate()
    {
        //mostra no editor a linha até o alvo
        if (atacou)
        {
            Debug.DrawLine(transform.position, posicaoAlvoAtack, Color.green);
        }
        else
        {
            Debug.DrawLine(transform.position, player.transform.position, Color.green);
        }


        //Verifica a distancia do inimigo para o player
        distanciaInimigoPlayer = Vector3.Distance(transform.position, player.transform.position);

        //Comecar a atacar se o jogador estiver perto
        if (distanciaInimigoPlayer < 5 && !anim.GetBool("Atack") && tempoProximoAtack > 3f)
        {
        
                // An attack starts only while chasing and within 5 units of the player.
                anim.SetBool("Atack", true);
                anim.SetBool("Andando", false);

                //Som do ataque
                AudioMananger.instancieAudioMananger.PlaySingleInimigo3(audioAttack1);
            
        }

        //Preparar o ataque e na animação do atack
        if (anim.GetBool("Atack"))
        {
            //Mudança de variaveis para rodar o timer
            contTempoAtack += Time.deltaTime;
            
            //Troca de anim e olhar para animação atack
            TrocaAnimacaoOndeOlhar(angle, "Atack");

            //Troca a posicao do ataque no contador de tempo da animacao do ataque com a mesma velocidade de reação
            if (contTempoAtack >= speedReacaoAtack && !atacou)
            {

                //ATUALIZANDO O ANGULO PARA ALTERAR O LOCAL DO ATAQUE
                Vector2 posicaDaq = (player.transform.position - transform.position);
                // The angle is taken once, at the end of the wind-up, so the target follows where
                // the player is at that moment.
                angle = Mathf.Atan2(posicaDaq.y, posicaDaq.x) * Mathf.Rad2Deg;

                //determinar os valores de X
                if (angle > 0f)
                {
                    // The lunge target lies on a diamond of radius 2 past the player, in the
                    // direction from enemy to player. Angle 0 gives (+2, 0), 45 gives (+1, +1), 90
                    // gives (0, +2), 180 gives (-2, 0) and -90 gives (0, -2).
                    localAtack_X = player.transform.position.x + (((angle - 90f) / 45f) * -1f);
                }
                else if(angle <= 0f)
                {
                    localAtack_X = player.transform.position.x + ((angle + 90f) / 45f);
                }

                //determinar os valores de Y
                if (angle > 90f && angle <= 180f)
                {
                    localAtack_y = player.transform.position.y + (((angle - 180f) / 45f) * -1f);
                }
                else if (angle <= 90f && angle >= 0f)
                {
                    localAtack_y = player.transform.position.y + (angle / 45f);
                }
                else if (angle < 0f && angle >= -90f)
                {
                    localAtack_y = player.transform.position.y + (angle / 45f);
                }
                else if (angle < -90)
                {
                    localAtack_y = player.transform.position.y + ((angle + 180f) / 45f) * -1;
                }

                posicaoAlvoAtack.x = localAtack_X;
                posicaoAlvoAtack.y = localAtack_y;
                atacou = true;
                
            }
            

            //Coloca o collider do ataque falso para ativo durante o tempo da animação
            if (contTempoAtack >= speedReacaoAtack && atacou)
            {
                // AtackMesmo marks the lethal window checked in OnCollisionEnter2D.
                anim.SetBool("AtackMesmo", true);
                
            }
            
            

            //Tirar o colider do ataque falso para desativado
            if (contTempoAtack >= speedReacaoAtack * 3)
            {
                // With a wind-up of 1 s the attack ends at 3 s, giving 1 s of wind-up and 2 s of
                // lunge. Resetting tempoProximoAtack gives 3 s of wandering before the next chase.
                anim.SetBool("AtackMesmo", false);
                anim.SetBool("Atack", false);
                contTempoAtack = 0;
                tempoProximoAtack = 0;
                atacou = false;




                do
                {
                    localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
                    distanciaPlayerLocalCenario = Vector2.Distance(localCenario, player.transform.position);
                } while (distanciaPlayerLocalCenario < 3f);
            }
        }

        //Troca a posicao do cenario se ele chegar onde esta ate determinado tempo
        if ((Vector2)transform.position == localCenario)
        {
           
            do
            {
                localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
                distanciaPlayerLocalCenario = Vector2.Distance(localCenario, player.transform.position);
            } while (distanciaPlayerLocalCenario < 3f);
            
        }

        //Andar em direção ao jogador e determinar a sua andarda
        if (!anim.GetBool("Atack") && tempoProximoAtack > 3f)
        {
            //Atualizando o angulo para ver se esta virado para direita ou para esquerda
            Vector2 posicaDaq = (player.transform.position - transform.position);
            angle = Mathf.Atan2(posicaDaq.y, posicaDaq.x) * Mathf.Rad2Deg;

            // This counter advances only while not attacking.
            tempoProximoAtack += Time.deltaTime;
            //Trocar a animação e o local de inversão e olhar
            TrocaAnimacaoOndeOlhar(angle, "Andando");
        }
        //if para andar em direção a posicao X do local para ficar estático o invez de random
        else if (!anim.GetBool("Atack") && tempoProximoAtack < 3f)
        {
            //Atualizando o angulo para ver se esta virado para direita ou para esquerda
            Vector2 posicaDaq = (localCenario - (Vector2)transform.position);
            angle = Mathf.Atan2(posicaDaq.y, posicaDaq.x) * Mathf.Rad2Deg;

            tempoProximoAtack += Time.deltaTime;
            //Trocar a animação e o local de inversão e olhar
            TrocaAnimacaoOndeOlhar(angle, "Andando");
        }
    }

   
}
