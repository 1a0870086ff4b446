/*
 * Spawns one enemy at a time per spawner, with the enemy type and the allowed spawners depending
 * on the game controller's elapsed time. Update starts SpawInimigo while no enemy is pending. That
 * coroutine marks one as pending, waits, instantiates the prefab and hands the enemy a reference
 * back to this spawner. The enemy later calls InimigoMorreu, which picks the next type and clears
 * the flag. contMago on the controller counts live type-3 enemies across all spawners.
 */
using System.Collections;
using UnityEngine;

public class SpawnadorScript : MonoBehaviour {

	/// <summary>
	/// Prefabs indexed by enemy type 0 to 3; it must be non-empty because Start reads index 0.
	/// </summary>
	public GameObject[] listaInimigo;
	public GameObject[] listaSpawnadores;

	private GameObject inimigo;
	private GameObject _inimigo;

	/// <summary>
	/// Compared with thresholds in DefinindoQuandoApareceInimigo, so lower numbers become active
	/// earlier in the match.
	/// </summary>
	public int numSpawnador;

	/// <summary>
	/// True from the start of SpawInimigo until InimigoMorreu(true), blocking further spawns from
	/// this spawner.
	/// </summary>
	private bool temInimigo;

	private int i;
	private int r;

    public Animator anim;

    public Animation animacao;
    public bool comAnimator;

	private void Start(){
		
		temInimigo = false;

		inimigo = listaInimigo [0];

		r = (int)(Random.Range (0.0f,5.98f));
	}

	private void Update ()
	{
		// Nothing is started while the controller reports a pause.
		if (!Camera.main.GetComponent<ControleJogoScript> ().PauseGet) {
			if (!temInimigo) {
				DefinindoQuandoApareceInimigo (i);
			}
		}
	}

	public void InimigoMorreu(bool _morreu)
	{
        if (_morreu) {
			// i still holds the type of the enemy that just died, so a type-3 death undoes the
			// contMago increment made at spawn.
			if (i >= 3) {
				Camera.main.GetComponent<ControleJogoScript> ().contMago--;
			}

			// The float draw is truncated to pick the next type. For example, Range(0, 1.98) gives
			// 0 or 1, so time 15 to 40 allows types 0–1, 40 to 60 allows 0–2, and after 60 allows
			// 0–3.
			if(Camera.main.GetComponent<ControleJogoScript>().TempoGet<=15f){
				i = 0;
			}
			if (Camera.main.GetComponent<ControleJogoScript> ().TempoGet > 15f && Camera.main.GetComponent<ControleJogoScript> ().TempoGet <= 40f) {
				i = (int)(Random.Range (0.0f, 1.98f));
			}
			if (Camera.main.GetComponent<ControleJogoScript> ().TempoGet > 40f && Camera.main.GetComponent<ControleJogoScript> ().TempoGet <= 60f) {
				i = (int)(Random.Range (0.0f, 2.98f));
			}
			if (Camera.main.GetComponent<ControleJogoScript> ().TempoGet > 60f) {
				i = (int)(Random.Range(0.0f,3.98f));
			}
			// With more than two type-3 enemies alive, a draw of 3 becomes 2.
			if (Camera.main.GetComponent<ControleJogoScript> ().contMago > 2 && i >= 3) {
				i--;
			}
			r = (int)(Random.Range (0.0f, 5.98f));
			temInimigo = false;
        }
	}

    Vector2 localCenario;
    float distanciaPlayerLocalCenario;

    IEnumerator SpawInimigo(int i)
	{	
        // Every type except 3 plays the door animation, because only type 3 appears away from the
        // spawner.
        if (i < 3 || i>3) {
            if (comAnimator) {
                anim.Play("Porta");
            } else {
                animacao.Play();
            }
        }

		// Set before the wait so Update does not start another coroutine on each frame of the 1.2
		// seconds.
		temInimigo = true;

		yield return new WaitForSeconds(1.2f);

		inimigo = listaInimigo [i];

        // Type 3 positions are redrawn until one lies at least 1 unit from the Player-tagged
        // object.
        if (i == 3) {
            do {
                localCenario = new Vector2(Random.Range(-5.5f, 5.5f), Random.Range(2.25f, -2.25f));
                distanciaPlayerLocalCenario = Vector2.Distance(localCenario, GameObject.FindGameObjectWithTag("Player").transform.position);
            } while (distanciaPlayerLocalCenario < 1.0f);
            _inimigo = Instantiate(inimigo, localCenario, inimigo.transform.rotation);
        } else {
            _inimigo = Instantiate(inimigo, this.transform.position, inimigo.transform.rotation);
        }
        
        DefinindoQualInimigoAparece(i);
	}

	private void DefinindoQuandoApareceInimigo(int _i)
	{
		// Spawners with numSpawnador below 2 act while time is between 0 and 5, below 4 until 30,
		// and below 6 after that.
		if (Camera.main.GetComponent<ControleJogoScript> ().TempoGet > 0.0f && Camera.main.GetComponent<ControleJogoScript> ().TempoGet < 5.0f && numSpawnador < 2) {
			r = 0;
			StartCoroutine (SpawInimigo (_i));
		}else if(Camera.main.GetComponent<ControleJogoScript>().TempoGet > 5.0f && Camera.main.GetComponent<ControleJogoScript> ().TempoGet < 20.0f && numSpawnador < 4){
			StartCoroutine (SpawInimigo (_i));
		}else if(Camera.main.GetComponent<ControleJogoScript>().TempoGet > 20.0f && Camera.main.GetComponent<ControleJogoScript> ().TempoGet < 30.0f && numSpawnador < 4){
			StartCoroutine (SpawInimigo (_i));
		}else if(Camera.main.GetComponent<ControleJogoScript>().TempoGet > 30.0f && numSpawnador < 6){
			StartCoroutine (SpawInimigo (_i));
		}

	}

	/// <summary>
	/// Each type has its own script, so the matching component receives this spawner so the enemy
	/// can report its death.
	/// </summary>
	private void DefinindoQualInimigoAparece(int _i2)
	{
		switch(_i2)
		{
			case 0:
				_inimigo.GetComponent<Inimigo1Script> ().spawnador = this.gameObject;
			break;
			case 1:
				_inimigo.GetComponent<Inimigo2Script> ().spawnador = this.gameObject;
			break;
			case 2:
				_inimigo.GetComponent<Inimigo3Script> ().spawnador = this.gameObject;
			break;
			case 3:
				_inimigo.GetComponent<Inimigo4Script> ().spawnador = this.gameObject;
				Camera.main.GetComponent<ControleJogoScript> ().contMago++;
			break;
		}
	}

}
