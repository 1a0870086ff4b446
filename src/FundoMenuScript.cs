/*
 * Swaps the background sprite to the entry indexed by the saved EscolhaFase.
 */
using UnityEngine;

public class FundoMenuScript : MonoBehaviour
{
    public Sprite[] fundos;

    public void TrocaFundo()
    {
        GetComponent<SpriteRenderer>().sprite = fundos[PlayerPrefs.GetInt("EscolhaFase")];
    }
}
