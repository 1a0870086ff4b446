/*
 * Moves an arrow sideways at a steady speed and removes it when it hits a wall or the player,
 * leaving a burst of wood particles where it hit. Whoever spawns the arrow has to call
 * RecebeDircaodaflecha before Start runs, because Start reads praEsquerda only once, to reverse
 * the speed and mirror the sprite and hitbox. RecebeOrdemLayer can be called at any time, because
 * FixedUpdate applies the stored sort order on every step. A child ParteTrasFlecha sets
 * matouPlayer, which turns off this object's own reaction to the player.
 */
using UnityEngine;

public class FlechaScript : MonoBehaviour {

    public GameObject particula_Madeira;
    public GameObject particula_sangue;
    public GameObject player;
    private SpriteRenderer sprite;

    /// <summary>
    /// Set to true only by the ParteTrasFlecha child; while it is true, touching the player leaves
    /// this arrow alive.
    /// </summary>
    public bool matouPlayer;

    public AudioClip bateParedeSound;
    public AudioClip lancadaSound;
    private int layerOrdem;
    public bool praEsquerda;
    public float moveSpeed;
    
    // Use this for initialization
    void Start()
    {
        matouPlayer = false;
        player = GameObject.FindGameObjectWithTag("Player");
        sprite = GetComponent<SpriteRenderer>();
        AudioMananger.instancieAudioMananger.PlaySingleFlecha(lancadaSound);
        if (praEsquerda)
        {
            // Negating the speed turns the rightward Translate into a leftward one, so 5 becomes
            // -5.
            moveSpeed = moveSpeed * -1;
            sprite.flipX = true;
            // Mirrors the hitbox along x to match flipX; for example, an offset of (0.4, 0.1)
            // becomes (-0.4, 0.1), which keeps the collider at the arrow's tip.
            GetComponent<BoxCollider2D>().offset = new Vector2(-GetComponent<BoxCollider2D>().offset.x, GetComponent<BoxCollider2D>().offset.y);
        }
	}

    void FixedUpdate()
    {
        // The move is in local space along x; inside FixedUpdate, Time.deltaTime returns the fixed
        // step.
        transform.Translate(moveSpeed * Time.deltaTime, 0, 0);
        
        // Writing the order on every step means a RecebeOrdemLayer call made after spawning still
        // takes effect.
        sprite.sortingOrder = layerOrdem;
    }
	
    public void RecebeOrdemLayer(int _orderLayer)
    {
        // Adds one, so the arrow sorts just in front of the order it is given.
        layerOrdem = _orderLayer + 1;
    }

    public void RecebeDircaodaflecha(bool _direcao)
    {
        praEsquerda = _direcao;
    }

    public void DestroyFlecha()
    {
        Destroy(this.gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Every object tagged Parede needs a Parede component, which is read here; walls with
        // toocaSom set also play the impact sound, and both wall branches destroy the arrow.
        if (other.gameObject.tag == "Parede" && other.GetComponent<Parede>().toocaSom)
        {
            if (praEsquerda)
            {
                // Arrows flying left spawn the particles with a fixed rotation of their own;
                // arrows flying right use the prefab's rotation.
                Instantiate(particula_Madeira, transform.position, Quaternion.Euler(particula_Madeira.transform.rotation.x + 180, -90, 90));
            }
            else
            {
                Instantiate(particula_Madeira, transform.position, particula_Madeira.transform.rotation);
            }
            AudioMananger.instancieAudioMananger.PlaySingleFlecha(bateParedeSound);
            Destroy(this.gameObject);
        }
        else if (other.gameObject.tag == "Parede" && other.GetComponent<Parede>().toocaSom == false)
        {
            if (praEsquerda)
            {
                Instantiate(particula_Madeira, transform.position, Quaternion.Euler(particula_Madeira.transform.rotation.x + 180, -90, 90));
            }
            else
            {
                Instantiate(particula_Madeira, transform.position, particula_Madeira.transform.rotation);
            }
            Destroy(this.gameObject);
        }

        // Arrows flagged by the rear collider pass through the player; any other arrow breaks
        // apart with the wall sound.
        if (other.gameObject.tag == "Player" && matouPlayer == false)
        {
            if (praEsquerda)
            {
                Instantiate(particula_Madeira, transform.position, Quaternion.Euler(particula_Madeira.transform.rotation.x + 180, -90, 90));
            }
            else
            {
                Instantiate(particula_Madeira, transform.position, particula_Madeira.transform.rotation);
            }
            AudioMananger.instancieAudioMananger.PlaySingleFlecha(bateParedeSound);
            Destroy(this.gameObject);
        }
    }
}
