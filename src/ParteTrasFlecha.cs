/*
 * Acts as the rear hitbox of an arrow and lives under a FlechaScript parent. It mirrors its
 * collider for arrows flying left. When it touches the player, it flags the parent arrow, spawns
 * the parent's wood particles and switches the player's Animator to the death state.
 */
using UnityEngine;

public class ParteTrasFlecha : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (GetComponentInParent<FlechaScript>().praEsquerda)
        {
            // Negates both x and y, whereas the parent mirrors only x; for example, (0.3, 0.1)
            // becomes (-0.3, -0.1).
            GetComponent<BoxCollider2D>().offset = new Vector2(-GetComponent<BoxCollider2D>().offset.x, -GetComponent<BoxCollider2D>().offset.y);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The parent's OnTriggerEnter2D checks this flag and then skips destroying the arrow
            // on contact with the player.
            GetComponentInParent<FlechaScript>().matouPlayer = true;

            if (GetComponentInParent<FlechaScript>().praEsquerda)
            {
                Instantiate(GetComponentInParent<FlechaScript>().particula_Madeira, transform.position, Quaternion.Euler(GetComponentInParent<FlechaScript>().particula_Madeira.transform.rotation.x + 180, -90, 90));
            }
            else
            {
                Instantiate(GetComponentInParent<FlechaScript>().particula_Madeira, transform.position, GetComponentInParent<FlechaScript>().particula_Madeira.transform.rotation);
            }
            // The object tagged Player needs an Animator; Andando and Atack are cleared so that
            // Morte is the only state flag left set.
            other.GetComponent<Animator>().SetBool("Andando", false);
            other.GetComponent<Animator>().SetBool("Atack", false);
            other.GetComponent<Animator>().SetBool("Morte", true);
        }
    }
}
