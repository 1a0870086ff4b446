/*
 * Drives a player with a single one-second dash toward mousePosition and a walk that turns the
 * facing toward the cursor. Unity's callbacks forward to the Secundario hooks inherited from
 * PlayerBaseScript. ReconhecendoToques advances the Atack timer and clears the dash state, while
 * Movimento moves the player according to the Animator bools that the same method reads.
 */
using UnityEngine;

public class PlayerUmDashScript : PlayerBaseScript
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

    protected override void ReconhecendoToques()
    {
        base.ReconhecendoToques();

        // The timer counts the dash's duration; after one second the attack ends, and the kill
        // count and multiplier flag are reset for the next attack.
        if (anim.GetBool("Atack"))
        {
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
        }

        if (anim.GetBool("Andando"))
        {
            // Unlike the two-dash variant, this writes the inherited dir field.
            dir = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
            angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            TrocaAnimacaoOndeOlhar(angle, "Andando");
        }

    }

    protected override void Movimento()
    {
        if (anim.GetBool("Atack"))
        {
            if (contTempoAtack > 0)
            {
                // Eases toward mousePosition, covering the fraction moveSpeed·deltaTime of the
                // remaining gap on each call.
                transform.position = Vector2.Lerp(transform.position, mousePosition, moveSpeed * Time.deltaTime);
            }
            if (contTempoAtack < 0.4)
            {
                // Leaves a trail of smoke, one object per call, during the first 0.4 s of the
                // dash.
                fumacaDestruir = Instantiate(fumaca, spawnadorFumaca.transform.position, fumaca.transform.rotation);
            }
        }

        if (anim.GetBool("Andando"))
        {
            transform.position = Vector2.MoveTowards(transform.position, mousePosition, (moveSpeed * 0.6f) * Time.deltaTime);
        }

    }
}
