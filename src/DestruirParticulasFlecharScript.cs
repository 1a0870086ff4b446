using UnityEngine;

public class DestruirParticulasFlecharScript : MonoBehaviour {
    //Criado para destruir qualquer objeto com particula na fase pois, flecha atrapalha gerenciamento fisico de objetos e destruiçao dos mesmos depois de sair da tela
// Use this for initialization
    private float contTempo;

    void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        // Removes this object about half a second after it appears; Time.deltaTime is scaled, so a
        // changed timeScale stretches that.
        contTempo += Time.deltaTime;
        if (contTempo > 0.5f) {


            Destroy(gameObject);

        }

    }
}
