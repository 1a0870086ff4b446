/*
 * Grows a blood pool to a random size, then fades it out and destroys it. A coroutine ticks every
 * 0.1 s and advances contTempo only while the main camera's ControleJogoScript exists and is not
 * paused. The player's cortaCabeça picks the lifetime: a fade from 20 s with removal after 25 s,
 * or a fade from 7 s with removal after 11 s. Destruir moves the timer forward, and touching a
 * ParedeSangue or ParedeCabeca trigger stops the growth.
 */
using UnityEngine;
using System.Collections;

public class PocaSangueScript : MonoBehaviour
{
    
    private float contTempo;

    private float ramdomScale;

    private Color colorInicial;

    private bool pararDeCrescer;

    private GameObject player;



    public bool destruir;

	// Use this for initialization
	void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pararDeCrescer = false;
        contTempo = 0;
        StartCoroutine("CoroutinesDefineTempo");
        transform.localScale = new Vector3(0.3f, 0.3f, 1);
        // This is the size cap, between 1 and 2; growth stops once the x scale has passed it.
        ramdomScale = Random.Range(1f, 2f);
        colorInicial = GetComponent<SpriteRenderer>().color;
	}

    IEnumerator CoroutinesDefineTempo()
    {
        for (; ; )
        {
            yield return new WaitForSeconds(0.1f);

            if (Camera.main.GetComponent<ControleJogoScript>() && !Camera.main.GetComponent<ControleJogoScript>().PauseGet)
            {
                contTempo += 0.1f;
            }

            // The scale is contTempo / 2, so the first tick shrinks the pool from 0.3 to 0.05, and
            // it reaches 1 at contTempo 2. Because the cap is checked before each step, the last
            // step can overshoot it by up to 0.05.
            if (transform.localScale.x <= ramdomScale && pararDeCrescer == false)
                transform.localScale = new Vector3(contTempo / 2, contTempo / 2, 1);

            // Without a PlayerBaseScript on the player, the pool never fades and is never
            // destroyed.
            if (player.GetComponent<PlayerBaseScript>())
            {
                if (player.GetComponent<PlayerBaseScript>().cortaCabeça)
                {
                    if (contTempo > 20)
                    {
                        destruir = true;
                        // The alpha falls by 0.2 per second from 0.78: it is 0.58 at 21 s and
                        // about zero near 23.9 s, well before the pool is destroyed.
                        GetComponent<SpriteRenderer>().color = new Color(colorInicial.r, colorInicial.g, colorInicial.b, 0.78f - ((contTempo - 20) / 5));
                    }
                    if (contTempo > 25)
                    {
                        Destroy(this.gameObject);
                    }
                }
                else
                {
                    if (contTempo > 7)
                    {
                        destruir = true;
                        // The same fade applies here: 0.58 at 8 s, about zero near 10.9 s, and the
                        // pool is removed after 11 s.
                        GetComponent<SpriteRenderer>().color = new Color(colorInicial.r, colorInicial.g, colorInicial.b, 0.78f - ((contTempo - 7) / 5));
                    }
                    if (contTempo > 11)
                    {
                        Destroy(this.gameObject);
                    }
                }
            }          
        }
    }

    public void Destruir()
    {
        destruir = true;
        // In the cortaCabeça case, the jump to 20 makes the fade begin on the next unpaused tick.
        // The jump to 10 lands partway through the short fade, so the next tick gives an alpha of
        // 0.78 − 3.1/5 ≈ 0.16.
        if (player.GetComponent<PlayerBaseScript>().cortaCabeça)
        {
            contTempo = 20;
        }
        else {
            contTempo = 10;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "ParedeSangue" || coll.gameObject.tag == "ParedeCabeca")
        {
            pararDeCrescer = true;
        }
    }
}
