/*
 * Drives a tutorial enemy that walks toward a named spawn point while the player is locked, chases
 * the player once the tutorial allows movement, and plays a timed death. Start registers the enemy
 * with the main camera's Tutorial and ends the walk after one second, or sooner when the enemy
 * touches a ParaInimigo trigger. Update turns the attack collider toward the player. Once the
 * animator's Morte flag is set, Update spawns the body parts and blood once, using the
 * CircleCollider2D as the guard. It then keeps their alpha matched to the enemy sprite while Morte
 * fades the enemy and finally destroys it.
 */
using UnityEngine;

public class InimigoTutorial : MonoBehaviour {

    public Tutorial tutorial;

    protected Animator anim;
    protected SpriteRenderer sprite;
    protected GameObject player;
    public GameObject colisorAtack;
    /// <summary>
    /// Prefab for the blood left at the death spot, spawned only on a non-explosion death; its
    /// instance is destroyed together with the enemy after five seconds.
    /// </summary>
    public GameObject sabgue;
    protected GameObject sabgueDestruir;
    public GameObject pocaSangue;
    /// <summary>
    /// Body-part prefabs whose instances expose a sprite used for flipping and fading; a normal
    /// death spawns only the head, and an explosion adds one arm, one leg and the weapon.
    /// </summary>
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
    public GameObject spawnadorSangue;
    public GameObject sangueRapido;
    protected GameObject sangueRapidoDestruir;
    protected float angle;
    public float moveSpeed;
    private bool temsangue;
    /// <summary>
    /// Seconds since the Morte animator flag was first seen; Morte() compares it against the 0.21,
    /// 1, 4 and 5 second stages.
    /// </summary>
    protected float contTempoMorte;
    public GameObject spawnador;
    public int pontos;
    /// <summary>
    /// Suffix of the scene object named "Local" + qualSpaw that the enemy walks to while the player
    /// cannot move; SpawTutorial sets it right after instantiation.
    /// </summary>
    public int qualSpaw;
    protected float contTempoAtack;
    protected float distanciaInimigoPlayer;
    public AudioClip audioAttack1;
    /// <summary>
    /// Once true, the enemy stops walking toward its spawn point; it is set one second after Start
    /// by Invoke or by a ParaInimigo trigger.
    /// </summary>
    private bool parado;
    // Use this for initialization
    void Start() {
        anim = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        rg2D = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        temsangue = false;

        tutorial = Camera.main.GetComponent<Tutorial>();
        // Each enemy that starts adds one to the tutorial's counter.
        tutorial.inimigosCount++;
        // Invoke finds the method by its name, so this string must match ParadeAndar.
        Invoke("ParadeAndar", 1);
    }
    void ParadeAndar(){
        parado = true;
    }
    // Update is called once per frame
    void Update() {
        if (anim.GetBool("Morte")) {
            contTempoMorte += Time.deltaTime;
            // The collider doubles as a once-only guard: it is disabled at the end of this block,
            // so the pieces are spawned only on the first death frame.
            if (this.gameObject.GetComponent<CircleCollider2D>().enabled == true) {

                // Without the Explosao flag only the head and a blood pool are spawned; with it,
                // the head, one arm, one leg and the weapon appear at small offsets from
                // spawnadorSangue.
                if (!anim.GetBool("Explosao")) {
                    cabecaDestruir = Instantiate(cabeca, spawnadorSangue.transform.position, cabeca.transform.rotation);
                    sabgueDestruir = Instantiate(sabgue, spawnadorSangue.transform.position, sabgue.transform.rotation);
                }
                else {
                    cabecaDestruir = Instantiate(cabeca, spawnadorSangue.transform.position, cabeca.transform.rotation);
                    braco1Destruir = Instantiate(braco1, new Vector3(spawnadorSangue.transform.position.x - 0.5f, spawnadorSangue.transform.position.y - 0.2f), cabeca.transform.rotation);
                    perna1Destruir = Instantiate(perna1, new Vector3(spawnadorSangue.transform.position.x - 0.3f, spawnadorSangue.transform.position.y - 0.5f), cabeca.transform.rotation);
                    armaDestruir = Instantiate(arma, spawnadorSangue.transform.position, cabeca.transform.rotation);
                }
                sangueRapidoDestruir = Instantiate(sangueRapido, spawnadorSangue.transform.position, sangueRapido.transform.rotation);

                cabecaDestruir.sprite.flipX = anim.GetBool("Virado_270g");
                // braco1Destruir is only assigned on the explosion path, so it marks that the arm,
                // leg and weapon instances exist.
                if (braco1Destruir != null) {
                    armaDestruir.sprite.flipX = anim.GetBool("Virado_270g");
                    braco1Destruir.sprite.flipX = anim.GetBool("Virado_270g");
                    perna1Destruir.sprite.flipX = anim.GetBool("Virado_270g");
                }

                this.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            }
            // Copies the enemy's alpha every frame, so the pieces fade out with the body once
            // Morte starts lowering it after four seconds.
            if (cabecaDestruir != null) {
                cabecaDestruir.sprite.color = new Color(1, 1, 1, sprite.color.a);
            }
            if (braco1Destruir != null) {
                braco1Destruir.sprite.color = new Color(1, 1, 1, sprite.color.a);
                perna1Destruir.sprite.color = new Color(1, 1, 1, sprite.color.a);

                armaDestruir.sprite.color = new Color(1, 1, 1, sprite.color.a);
            }

            anim.SetBool("Andando", false);
            anim.SetBool("Atack", false);

            Morte();

        }
        // Aiming runs whenever no attack is playing. Atan2 gives degrees in -180..180; for
        // example, a player directly above yields 90, which rotates colisorAtack about Z to face
        // them.
        if (!anim.GetBool("Atack")) {
            Vector3 point2target = player.transform.position - transform.position;
            angle = Mathf.Atan2(point2target.y, point2target.x) * Mathf.Rad2Deg;
            colisorAtack.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            if (tutorial.podeMexerPlayer == false)
            {
                if (!parado)
                {
                    TrocaAnimacaoOndeOlhar(angle, "Andando");
                    // The target is looked up by name every frame, so a scene object named Local
                    // plus qualSpaw must exist.
                    transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Local" + qualSpaw).transform.position, moveSpeed * Time.deltaTime);
                }
                else
                {
                    anim.SetBool("Atack", false);
                }
                
            }
        }
    }
    /// <summary>
    /// Physics-step movement: it chases the player when the tutorial allows player movement, and
    /// otherwise walks toward the spawn point until parado, updating the Andando flag.
    /// </summary>
    void FixedUpdate()
    {
        if (anim.GetBool("Morte")) return;
        //Pode mexer o player entao anda normal
        if (tutorial.podeMexerPlayer == true)
        {
            //Estou seguindo o player
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, moveSpeed * Time.deltaTime);
        }
        else
        {
            if (!parado)
            {
                anim.SetBool("Andando", true);
                transform.position = Vector2.MoveTowards(transform.position, GameObject.Find("Local" + qualSpaw).transform.position, moveSpeed * Time.deltaTime);
            }
            else
            {
                anim.SetBool("Andando", false);
            }

        }
    }
    protected void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("ParaInimigo"))
        {
            parado = true;
        }
    }
    /// <summary>
    /// Picks the facing flags from an aim angle. Angles from -90 to 90 inclusive, such as 45, face
    /// the 90-degree side; angles such as 135 or -135 face the 270-degree side, which also flips
    /// the death pieces. Exactly ±180 matches neither branch and leaves the flags as they were.
    /// </summary>
    protected void TrocaAnimacaoOndeOlhar(float _angle, string _nomeAnimacao)
    {
        if (_angle <= 90 && _angle >= -90)
        {

            anim.SetBool(_nomeAnimacao, true);
            anim.SetBool("Virado_90g", true);
            anim.SetBool("Virado_270g", false);

        }
        else if ((_angle < -90 && _angle > -180) || (_angle > 90 && _angle < 180))
        {

            anim.SetBool(_nomeAnimacao, true);
            anim.SetBool("Virado_270g", true);
            anim.SetBool("Virado_90g", false);

        }
    }
    /// <summary>
    /// Called every frame after death, with contTempoMorte driving the stages. For example, at 4.5
    /// seconds the alpha is 5 - 4.5 = 0.5; it reaches 0 at 5 seconds, when the blood pool and the
    /// enemy are destroyed.
    /// </summary>
    protected virtual void Morte()
    {
        sprite.sortingOrder = -14;

        if (contTempoMorte > 0.21f) {
            // The quick blood effect is removed once 0.21 seconds have passed.
            Destroy(sangueRapidoDestruir);

        }
        if (contTempoMorte > 1) {
            if (temsangue == false && !anim.GetBool("Explosao")) {
                temsangue = true;
            }
        }
        if (contTempoMorte > 4) {

            sprite.color = new Color(1, 1, 1, 5 - contTempoMorte);

        }
        if (contTempoMorte > 5) {

            Destroy(sabgueDestruir);
            DestroyObject(this.gameObject);

        }
    }
}
