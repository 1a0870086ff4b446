/*
 * An enemy that walks straight at the player and switches to its attack animation within 1.5
 * units, playing the attack sound when the attack starts. It runs InimigoBaseScript's start,
 * update and fixed-update steps, mirrors its sprite from Virado_270g, and kills the player on
 * contact unless the player is in the first 0.7 s of a dash.
 */
using UnityEngine;

public class Inimigo1Script : InimigoBaseScript
{
    private void Start()
    {
        StarSecundario();
    }

    private void FixedUpdate()
    {
        FixedUpdateSecundario();
    }

    private void Update()
    {
        UpdateSecundario();

        if (anim.GetBool("Virado_270g"))
        {
            sprite.flipX = true;
        }
        else
        {
            sprite.flipX = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // The player's dash protects it for its first 0.7 s, as against Inimigo3. A body blown up by a
        // revive keeps its collider until its next Update and must not kill the revived player.
        if (!anim.GetBool("Explosao") && other.gameObject.tag == "Player" && (player.GetComponent<PlayerBaseScript>().TempoAtack > 0.7f || !player.GetComponent<Animator>().GetBool("Atack")))
        {
            player.GetComponent<Animator>().SetBool("Andando", false);
            player.GetComponent<Animator>().SetBool("Atack", false);

            player.GetComponent<Animator>().SetBool("Morte", true);
        }
    }

    protected override void MovimentodoFixed()
    {
        // MoveTowards never overshoots: at moveSpeed 3 and a 0.02 s step it moves at most 0.06
        // units and stops on the player's position.
        transform.position = Vector2.MoveTowards(transform.position, player.transform.position, moveSpeed * Time.deltaTime);
    }

    protected override void MovimentoDoUpdate()
    {
        Vector3 dir = player.transform.position - transform.position;
        angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        colisorAtack.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        distanciaInimigoPlayer = Vector2.Distance(transform.position, player.transform.position);

        // At 1.2 units the sound plays only on the frame Atack turns on, and Atack then stays set;
        // at 2 units Atack is cleared and walking resumes.
        if (distanciaInimigoPlayer < 1.5f)
        {
            if (!anim.GetBool("Atack"))
            {
                AudioMananger.instancieAudioMananger.PlaySingleInimigo3(audioAttack1);
            }
            TrocaAnimacaoOndeOlhar(angle, "Atack");
            anim.SetBool("Andando", false);
        }
        else
        {
            anim.SetBool("Atack", false);
            TrocaAnimacaoOndeOlhar(angle, "Andando");
        }
    }
}
