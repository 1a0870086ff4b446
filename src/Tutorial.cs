/*
 * Runs the tutorial level: spawns from every SpawTutorial at start and keeps the player frozen
 * until inimigosCount reaches the spawner count and the enemies, once seen walking, have all
 * stopped. It then unfreezes the player and sets tremeTela. When no Inimigo-tagged object lacks
 * Morte, it sets PrimeiraVez and loads the chosen stage through DADOS.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public bool tremeTela;
    public int inimigosCount;
    public bool podeMexerPlayer;
    public SpawTutorial[] spawTutorial;

    // An enemy has no Andando on the frame it starts, so the player waits until they were seen
    // walking.
    private bool viuAndando;
    private bool terminou;

    void Start()
    {
        for (int i = 0; i < spawTutorial.Length; i++)
        {
            spawTutorial[i].spawInimigo();
        }
    }

    void Update()
    {
        GameObject[] inimigos = GameObject.FindGameObjectsWithTag("Inimigo");

        if (!podeMexerPlayer && inimigosCount >= spawTutorial.Length)
        {
            bool pararam = true;
            foreach (var item in inimigos)
            {
                if (item.GetComponent<Animator>().GetBool("Andando"))
                {
                    pararam = false;
                    viuAndando = true;
                }
            }
            if (pararam && viuAndando)
            {
                podeMexerPlayer = true;
                tremeTela = true;
            }
        }
        else if (podeMexerPlayer && !terminou)
        {
            bool temVivo = false;
            foreach (var item in inimigos)
            {
                if (!item.GetComponent<Animator>().GetBool("Morte"))
                {
                    temVivo = true;
                }
            }
            // With no enemies found, temVivo stays false, so that also ends the tutorial; terminou
            // keeps the load from being asked again, and EscolhaFase 0 loads Fase1.
            if (!temVivo)
            {
                terminou = true;
                PlayerPrefs.SetInt("PrimeiraVez", 1);
                GameObject.Find("DADOS").GetComponent<DataScript>().LoadScene("Fase" + (PlayerPrefs.GetInt("EscolhaFase") + 1));
            }
        }
    }
}
