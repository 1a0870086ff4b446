/*
 * Enemy that picks a random arena point at least 3 units from the player and walks there. On
 * arrival it sets the "Atack" flag and faces the player for one second, then picks a new point the
 * same way. Unity callbacks forward to the base class's secondary methods, and this class
 * overrides its movement and damage hooks. TirandoDano spawns an arrow at SpawnadorFlecha,
 * matching this sprite's sorting order and facing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Inimigo2Script : InimigoBaseScript
{
    float tempoEsperaAtack;
    Vector2 localCenario;
    float  distanciaPlayerLocalCenario;
    public GameObject flecha;
    public GameObject SpawnadorFlecha;
    private GameObject _flecha;
	// Use this for initialization
	void Start ()
    {
        StarSecundario();
        tempoEsperaAtack = 0f;
        // Draws again until the point is at least 3 units from the player; x lies in -6.5..6.5,
        // and y uses the integer overload, so it is whole.
        do
        {
            localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
            distanciaPlayerLocalCenario = Vector2.Distance(localCenario, player.transform.position);
        } while (distanciaPlayerLocalCenario < 3f);
        
    }
    private void FixedUpdate()
    {
        FixedUpdateSecundario();
    }

    // Update is called once per frame
    void Update ()
    {
        UpdateSecundario();
        
        // The sprite is mirrored whenever the animator reports the 270-degree facing.
        if (anim.GetBool("Virado_270g"))
        {
            sprite.flipX = true;
        }
        else
        {
            sprite.flipX = false;
        }
    }

    protected override void StarSecundario()
    {
        base.StarSecundario();
    }
    protected override void UpdateSecundario()
    {
        base.UpdateSecundario();
    }
    protected override void TirandoDano()
    {
        _flecha = Instantiate(flecha, SpawnadorFlecha.transform.position, flecha.transform.rotation);
        _flecha.GetComponent<FlechaScript>().RecebeOrdemLayer(sprite.sortingOrder);
        // The arrow's direction comes from the same animator flag that flips the sprite.
        _flecha.GetComponent<FlechaScript>().RecebeDircaodaflecha(anim.GetBool("Virado_270g"));
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Inimigo" || other.gameObject.tag == "Player")
        {
            // Reflects the target through the origin, e.g. (4, 2) becomes (-4, -2), without
            // rechecking the distance to the player.
            localCenario *= -1;
        }
        if (other.gameObject.tag == "ParedePer")
        {

            localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
        }
    }
    protected override void MovimentodoFixed()
    {
        if (anim.GetBool("Atack")==false)
        {
            // Movement stops while attacking, so the enemy stays put for the whole attack second.
            transform.position = Vector2.MoveTowards(transform.position, localCenario, moveSpeed * Time.deltaTime);
        }
    }
    protected override void MovimentoDoUpdate()
    {
        distanciaInimigoPlayer = Vector2.Distance(this.transform.position, player.transform.position);

        if (anim.GetBool("Atack") == false)
        {
            
            // Unity's Vector2 equality is approximate, and MoveTowards lands exactly on the
            // target, so arrival is detected.
            if (new Vector2(transform.position.x,transform.position.y) == localCenario)
            {
                anim.SetBool("Atack", true);
                anim.SetBool("Andando", false);

                Vector3 dir = (player.transform.position- transform.position); 
                angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            }
        }

        if (anim.GetBool("Atack") ==true)
        {
            contTempoAtack += Time.deltaTime;

            TrocaAnimacaoOndeOlhar(angle, "Atack");


            // After one second of attack, the timers reset and the next destination is chosen.
            if (contTempoAtack >= 1)
            {
                anim.SetBool("Atack", false);
                contTempoAtack = 0;

                tempoEsperaAtack = 0;
                do
                {
                    localCenario = new Vector2(Random.Range(-6.5f, 6.5f), Random.Range(3, -3));
                    distanciaPlayerLocalCenario = Vector2.Distance(localCenario, player.transform.position);
                } while (distanciaPlayerLocalCenario < 3f);
            }
            
        }

        if (anim.GetBool("Atack") == false)
        {
            
            // While walking, the angle points toward the destination rather than at the player.
            Vector3 dir = localCenario - new Vector2(transform.position.x,transform.position.y); angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

            tempoEsperaAtack += Time.deltaTime;
            TrocaAnimacaoOndeOlhar(angle, "Andando");
        }
    }
}
