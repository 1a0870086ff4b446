/*
 * Represents a mage's power area that applies a magic effect to the player while the player stands
 * inside it. Particula1 and Particula2 spawn particles 0.3 below the object at z = 90, and
 * Particula2 also arms the effect. Once the area is armed and the player's trigger is inside it,
 * Update sets TaComMagia to true on the player's PlayerBaseScript on every frame; nothing here
 * sets it back to false.
 */
using UnityEngine;

public class PoderMagoScript : MonoBehaviour
{
    private bool taTocando;
    private bool fazerefeito;
    public GameObject particula1;
    public GameObject particula2;

	// Use this for initialization
	void Start ()
    {
        taTocando = false;
        fazerefeito = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (taTocando&&fazerefeito)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBaseScript>().TaComMagia = true;
        }
	}

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

    public void Particula1()
    {
        // The particles spawn at a fixed z of 90, whatever depth this object has.
        Instantiate(particula1, new Vector3(transform.position.x, transform.position.y - 0.3f, 90), particula1.transform.rotation);
    }

    public void Particula2()
    {
        Instantiate(particula2, new Vector3(transform.position.x, transform.position.y - 0.3f, 90), particula2.transform.rotation);
        // Arming only matters while taTocando is also true, so a player who enters later is still
        // affected.
        fazerefeito = true;
    }

    protected void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            // Entering and leaving the trigger toggle this flag; the effect applies only between
            // the two events.
            taTocando = true;
            
        }
    }

    protected void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            taTocando = false;
            
        }
    }

    private void PararEfeito()
    {
        // Disarms the effect, so Update stops setting TaComMagia even while the player is inside.
        fazerefeito = false;
    }

}
