using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataScript : MonoBehaviour
{
    public static int escolhaFase, escolhaPersonagem, coins, pontos, tempo;

    private static DataScript instancia;
    private bool carregando;

    void Awake()
    {
        // Every scene makes its own DADOS; the one kept from an earlier scene stays.
        if (instancia != null && instancia != this)
        {
            Destroy(gameObject);
            return;
        }
        instancia = this;
        DontDestroyOnLoad(gameObject);

        escolhaFase = PlayerPrefs.GetInt("EscolhaFase");
        escolhaPersonagem = PlayerPrefs.GetInt("EscolhaPlayer");
        coins = PlayerPrefs.GetInt("coins");
    }

    public void LoadScene(string cena)
    {
        // Callers ask every frame until the scene changes, so only the first call counts.
        if (carregando)
        {
            return;
        }
        carregando = true;
        SceneManager.LoadScene("Loading");
        StartCoroutine(CarregaCena(cena));
    }

    IEnumerator CarregaCena(string cena)
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(cena);
        carregando = false;
    }
}
