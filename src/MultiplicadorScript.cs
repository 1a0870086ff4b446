/*
 * Shows a floating multiplier number that rises, fades in and out, and destroys itself after two
 * seconds. The spawner sets the value through the write-only NumDoMultiplicador, which Update
 * reads on every frame to choose a sprite.
 */
using UnityEngine;

public class MultiplicadorScript : MonoBehaviour
{
    public Sprite[] listaNumeros;

    private SpriteRenderer sprite;
    private int numDoMultiplicador;
    private Vector2 positionInicial;
    private float contTempo;

    public int NumDoMultiplicador
    {
        set {
            numDoMultiplicador = value;
        }
    }



	// Use this for initialization
	void Start () {
        sprite = GetComponent<SpriteRenderer>();
        sprite.color = new Color(1,1,1,0);
        contTempo = 0;
        positionInicial = transform.position;
        
	}
	
	// Update is called once per frame
	void Update () {
        contTempo += Time.deltaTime;
        // The value 2 maps to index 0, so 5 shows listaNumeros[3]; the value must lie between 2
        // and listaNumeros.Length + 1.
        sprite.sprite = listaNumeros[(numDoMultiplicador - 2)];   /// 2 pq ele vem do array de 2 com indice 0  
        movimento();

	}

    private void movimento()
    {
        // Each frame covers the fraction 3·deltaTime of the remaining gap, so the number eases
        // toward a point one unit above where it started.
        transform.position = Vector2.Lerp(transform.position, new Vector2(transform.position.x, positionInicial.y + 1), 3 * Time.deltaTime);

        if (contTempo <= 0.5f)
        {
            // Fades in over half a second; at 0.25 s the alpha is 0.5. From 0.5 s to 1.5 s it
            // keeps the last alpha set here.
            sprite.color = new Color(1, 1, 1, contTempo*2);
        }
        if (contTempo>1.5f)
        {
            // Fades out linearly; at 1.75 s the alpha is 0.5, and at 2 s it reaches 0, which is
            // when the object is destroyed.
            sprite.color = new Color(1, 1, 1, (2-contTempo)*2);
        }
        if (contTempo >=2)
        {
            Destroy(gameObject);
        }
    }
}
