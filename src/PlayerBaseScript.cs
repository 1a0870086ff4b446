/*
 * Base for a player character: reads touches, drives the Animator bools Andando, Atack, Morte and
 * the facing bools, and kills enemies it touches while dashing. Subclasses call AwakeSegundario,
 * StartSecundario, UpdateSecundario and FixedUpdateSecundario from their own Unity callbacks and
 * supply Movimento, which runs in fixed steps only while PodeMexer allows. Death travels through
 * the Animator: Morte, set by an enemy or by TaComMagia, makes UpdateSecundario count the death
 * once, tell ControleJogoScript and zoom the camera in.
 */
using UnityEngine;

public abstract class PlayerBaseScript : MonoBehaviour
{
    public float moveSpeed;
    public int multiplicadorMoeda = 1;
    public bool podeReviver;
    public bool trocaAnimator;
    public RuntimeAnimatorController animator2;
    public bool cortaCabeça;
    public AudioClip attackSound1;
    public AudioClip acertouAttackSound;
    public GameObject fumaca;
    public GameObject spawnadorFumaca;
    public GameObject multiplicador;

    public float contTempoCamera;

    protected Animator anim;
    protected SpriteRenderer sprite;
    protected float contTempoAtack;
    protected float angle;
    protected float contTempoDedo;
    protected int contInimigosMortos;
    protected bool multiplicouPontos;
    protected Vector3 mousePosition;
    protected Vector3 dir;
    protected Vector3 posdicaoPrimeiroToque;
    protected GameObject fumacaDestruir;

    // A touch that began outside a dash; a release without it is ignored.
    private bool tocando;
    private bool morreu;
    private GameObject multiplicadorDestruir;

    public float TempoAtack { get { return contTempoAtack; } }
    public int ContInimigosMortos { get { return contInimigosMortos; } }
    public bool TaComMagia { get; set; }

    protected virtual void AwakeSegundario()
    {
        anim = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
    }

    protected virtual void StartSecundario()
    {
    }

    protected virtual void UpdateSecundario()
    {
        // TaComMagia is a one-shot kill request from outside: it becomes Morte and is cleared in
        // the same frame.
        if (TaComMagia)
        {
            anim.SetBool("Andando", false);
            anim.SetBool("Atack", false);
            anim.SetBool("Morte", true);
            TaComMagia = false;
        }

        if (PodeMexer())
        {
            ReconhecendoToques();
        }

        sprite.flipX = anim.GetBool("Virado_270g");

        // morreu makes the death count once: it is set on the first frame Morte is seen and
        // cleared only when Morte is off again.
        if (!anim.GetBool("Morte"))
        {
            morreu = false;
        }
        else if (ControleJogoScript.Instance != null)
        {
            if (!morreu)
            {
                morreu = true;
                PlayerPrefs.SetInt("QtdMorreu", PlayerPrefs.GetInt("QtdMorreu") + 1);
                ControleJogoScript.Instance.PlayerMorre();
                contTempoCamera = 0;
            }
            if (!ControleJogoScript.Instance.renacimento)
            {
                contTempoCamera += Time.deltaTime;
                // contTempoCamera grows by the frame time, so the size goes from 5 to 2 over one
                // second (3.5 at 0.5 s) and stays at 2 because Lerp clamps; the position moves by
                // a growing fraction of the remaining distance each frame.
                Camera.main.orthographicSize = Mathf.Lerp(5, 2, contTempoCamera);
                Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z), contTempoCamera);
            }
        }
    }

    protected virtual void FixedUpdateSecundario()
    {
        if (PodeMexer())
        {
            Movimento();
        }
    }

    private bool PodeMexer()
    {
        if (anim.GetBool("Morte"))
        {
            return false;
        }
        if (ControleJogoScript.Instance != null && ControleJogoScript.Instance.PauseGet)
        {
            return false;
        }
        // In a scene whose camera has a Tutorial, the player stays still until that Tutorial sets
        // podeMexerPlayer.
        Tutorial tutorial = Camera.main.GetComponent<Tutorial>();
        return tutorial == null || tutorial.podeMexerPlayer;
    }

    protected virtual void ReconhecendoToques()
    {
        // A touch during a dash is the subclass's.
        if (anim.GetBool("Atack"))
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            posdicaoPrimeiroToque = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            contTempoDedo = 0;
            tocando = true;
        }

        if (tocando && Input.GetMouseButton(0))
        {
            contTempoDedo += Time.deltaTime;
            // Holding past a quick tap walks toward the finger.
            if (contTempoDedo > 0.2f)
            {
                anim.SetBool("Andando", true);
                mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
        }

        if (tocando && Input.GetMouseButtonUp(0))
        {
            tocando = false;
            // A release after walking only stops the walk; a release at 0.2 s or less starts a
            // dash toward the finger, with contTempoAtack reset to 0.
            if (anim.GetBool("Andando"))
            {
                anim.SetBool("Andando", false);
            }
            else
            {
                anim.SetBool("Atack", true);
                contTempoAtack = 0;
                mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                dir = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
                // Degrees from the player's screen position to the finger, from -180 to 180; a
                // finger straight to the left gives 180.
                angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                AudioMananger.instancieAudioMananger.PlaySingle(attackSound1);
            }
        }
    }

    protected abstract void Movimento();

    // The death clip's event calls this at its end.
    public void MorteFim()
    {
        anim.SetBool("MorteFim", true);
        // PlayerMorre is called here, at the clip's end, as well as when UpdateSecundario first
        // saw Morte.
        ControleJogoScript.Instance.PlayerMorre();

        // A character with a heart revives once by itself; the revive clears podeReviver.
        if (podeReviver)
        {
            ControleJogoScript.Instance.IniciaCouritaimeTempo();
        }
    }

    protected void OnCollisionEnter2D(Collision2D other)
    {
        // Only a living player's dash kills, and only an enemy not already dying, so one enemy
        // cannot be counted twice.
        if (anim.GetBool("Atack") && !anim.GetBool("Morte") && other.gameObject.tag == "Inimigo" && !other.gameObject.GetComponent<Animator>().GetBool("Morte"))
        {
            other.gameObject.GetComponent<Animator>().SetBool("Morte", true);
            contInimigosMortos++;
            AudioMananger.instancieAudioMananger.PlaySingle(acertouAttackSound);
            if (CameraShake.instance != null)
            {
                CameraShake.instance.ShakeCam(0.3f);
            }

            // From the second kill of one dash the multiplier shows the count, one at a time.
            if (contInimigosMortos >= 2)
            {
                // Only the newest popup is kept: each later kill destroys the one before and shows
                // the new count.
                if (multiplicouPontos)
                {
                    Destroy(multiplicadorDestruir);
                }
                multiplicadorDestruir = Instantiate(multiplicador, transform.position + Vector3.up, multiplicador.transform.rotation);
                multiplicadorDestruir.GetComponent<MultiplicadorScript>().NumDoMultiplicador = contInimigosMortos;
                multiplicouPontos = true;
            }
        }
    }

    protected void TrocaAnimacaoOndeOlhar(float _angle, string _nomeAnimacao)
    {
        anim.SetBool(_nomeAnimacao, true);

        // Angles from -90 to 90 inclusive face right and others face left; exactly 180 or -180
        // matches neither branch, so the facing bools keep their earlier values.
        if ((_angle <= 90 && _angle >= -90))
        {
            anim.SetBool("Virado_90g", true);
            anim.SetBool("Virado_270g", false);
        }
        else if (_angle < -90 && _angle > -180 || _angle > 90 && _angle < 180)
        {
            anim.SetBool("Virado_270g", true);
            anim.SetBool("Virado_90g", false);
        }
    }
}
