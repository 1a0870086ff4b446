/*
 * Drives a player whose attack is a dash that can be chained into a second dash. Unity's callbacks
 * forward to the Secundario hooks that PlayerBaseScript provides. ReconhecendoToques moves a state
 * machine kept in the Animator bools Atack, Atack2 and Andando, with contTempoAtack as its timer,
 * and Movimento reads those same bools to move the player. Each dash lasts one second of
 * accumulated frame time. Ending a dash resets the kill count and the point multiplier flag.
 */
using UnityEngine;

public class PlayerDoisDashScript : PlayerBaseScript
{
    private void Awake()
    {
        AwakeSegundario();
    }

    // Use this for initialization
    void Start()
    {
        StartSecundario();
    }

    private void FixedUpdate()
    {
        FixedUpdateSecundario();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateSecundario();
    }

    protected override void AwakeSegundario()
    {
        base.AwakeSegundario();
    }

    protected override void UpdateSecundario()
    {
        base.UpdateSecundario();
    }

    protected override void StartSecundario()
    {
        base.StartSecundario();
    }

    protected override void FixedUpdateSecundario()
    {
        base.FixedUpdateSecundario();
    }

    protected override void ReconhecendoToques()
    {
        base.ReconhecendoToques();

        // The first dash ends after one second. If the mouse is released after 0.2 s of the dash
        // and far enough from the first touch, the second dash starts instead.
        if (anim.GetBool("Atack") && !anim.GetBool("Atack2"))
        {   //primeiro dash comemça ao entrar nessa condicao
            contTempoAtack += Time.deltaTime;
            TrocaAnimacaoOndeOlhar(angle, "Atack");

            if (contTempoAtack >= 1f)
            {
                contTempoAtack = 0;
                contTempoDedo = 0;
                anim.SetBool("Atack", false);
                contInimigosMortos = 0;
                multiplicouPontos = false;
            }
            else if (Input.GetMouseButtonUp(0) && contTempoAtack>0.2)
            {
                mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                // The direction is taken in screen space; for example, dir = (100, 100) gives an
                // angle of 45 degrees.
                dir = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
                angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                // Measured in world units: a first touch at (0, 0) and a release at (1, 1) give
                // about 1.41, which exceeds 1.3 and starts the second dash.
                float distancia = Vector2.Distance(posdicaoPrimeiroToque, mousePosition);
                if (distancia>1.3f)
                {
                    // Resetting the timer gives the second dash a full second of its own.
                    contTempoAtack = 0;

                    AudioMananger.instancieAudioMananger.PlaySingle(attackSound1);
                    anim.SetBool("Atack2", true); //segunda metodo de ataque
                }
            }
        }

        // This runs after the first block in the same frame, so on the frame Atack2 is set, this
        // timer also advances once.
        if (anim.GetBool("Atack")&&anim.GetBool("Atack2")) // segundo dash 
        {
            contTempoAtack += Time.deltaTime;
            TrocaAnimacaoOndeOlhar(angle, "Atack2");
            if (contTempoAtack >= 1f)
            {
                contTempoAtack = 0;
                contTempoDedo = 0;
                anim.SetBool("Atack", false);
                anim.SetBool("Atack2", false);
                contInimigosMortos = 0;
                multiplicouPontos = false;
            }
        }

        

        if (anim.GetBool("Andando"))
        {
            // This declares a local dir, so the inherited dir field keeps the value it had before.
            Vector3 dir = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
            angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            TrocaAnimacaoOndeOlhar(angle, "Andando");
        }

    }

    protected override void Movimento()
    {
        if (anim.GetBool("Atack")&&!anim.GetBool("Atack2"))
        {
            if (contTempoAtack > 0)
            {
                // The lerp fraction is moveSpeed·deltaTime; with a speed of 10 and a delta of
                // 0.02, each call covers 20% of the remaining distance toward the first touch
                // point.
                transform.position = Vector2.Lerp(transform.position, posdicaoPrimeiroToque, moveSpeed * Time.deltaTime);
            }
            if (contTempoAtack < 0.4)
            {
                // A smoke object is spawned on every call during the first 0.4 s of a dash, and
                // fumacaDestruir holds only the latest one.
                fumacaDestruir = Instantiate(fumaca, spawnadorFumaca.transform.position, fumaca.transform.rotation);
            }
        }
        if (anim.GetBool("Atack")&&anim.GetBool("Atack2"))
        {
            if (contTempoAtack > 0)
            {
                // The second dash heads for the release point that was stored in mousePosition
                // when it started.
                transform.position = Vector2.Lerp(transform.position, mousePosition, moveSpeed * Time.deltaTime);
            }
            if (contTempoAtack < 0.4)
            {
                fumacaDestruir = Instantiate(fumaca, spawnadorFumaca.transform.position, fumaca.transform.rotation);
            }
        }
        if (anim.GetBool("Andando"))
        {
            // Walking moves at a constant 60% of moveSpeed and stops exactly on the target, unlike
            // the eased dash.
            transform.position = Vector2.MoveTowards(transform.position, mousePosition, (moveSpeed * 0.6f) * Time.deltaTime);
        }

    }
}
