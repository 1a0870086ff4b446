/*
 * Plays its spawn animation and, one second later, instantiates the enemy prefab here, passing
 * qualSpaw on to InimigoTutorial.
 */
using UnityEngine;

public class SpawTutorial : MonoBehaviour {


    public GameObject inimigo;
    public int qualSpaw;
    public Animation animacao;
    public void spawInimigo()
    {
        Invoke("Spaw", 1);
        animacao.Play();
    }
    void Spaw()
    {
        var spaw = Instantiate(inimigo, transform.position, inimigo.transform.rotation);
        spaw.GetComponent<InimigoTutorial>().qualSpaw = qualSpaw;
    }
}
