/*
 * Writes default values for saved settings that do not exist yet, keeps perComprado in step with
 * the saved per-character flags, and copies the stored record points and record time into
 * DataScript's static fields. All of this runs in Awake.
 */
using UnityEngine;

public class PontosScript : MonoBehaviour {

    private int pontosInicial;
    private int tempo;

    public int[] perComprado;

	void Awake(){

        if (!PlayerPrefs.HasKey ("coins")){ PlayerPrefs.SetInt ("coins", 0); }
        if (!PlayerPrefs.HasKey ("TirouADS")){ PlayerPrefs.SetInt ("TirouADS", 0); }
        if (!PlayerPrefs.HasKey ("TemSom")){ PlayerPrefs.SetInt ("TemSom", 1); }
        if (!PlayerPrefs.HasKey ("QtdMorreu")){ PlayerPrefs.SetInt ("QtdMorreu", 0); }
        if (!PlayerPrefs.HasKey ("Lingua")){ PlayerPrefs.SetInt ("Lingua", 0); }
        if (!PlayerPrefs.HasKey ("EscolhaPlayer")){ PlayerPrefs.SetInt ("EscolhaPlayer", 0); }
        if (!PlayerPrefs.HasKey ("EscolhaFase")){ PlayerPrefs.SetInt ("EscolhaFase", 0); }

        // Index i uses the key "perComprado"+i. A missing key is saved from the array's inspector
        // value, and an existing key overwrites the array entry, so saved purchases win over
        // inspector defaults.
        for (int i = 0; i < perComprado.Length; i++)
        {
            if (!PlayerPrefs.HasKey("perComprado" + i))
            {
                PlayerPrefs.SetInt("perComprado" + i, perComprado[i]);
            }
            else
            {
                perComprado[i] = PlayerPrefs.GetInt("perComprado" + i);
            }
        }

        
        // pontosInicial is reused for both records; without a saved key the DataScript field keeps
        // its value.
        if (PlayerPrefs.HasKey("RecordPontos")) {
            pontosInicial = PlayerPrefs.GetInt("RecordPontos");
            DataScript.pontos = pontosInicial;
        }

        if (PlayerPrefs.HasKey("RecordTempo")) {
            pontosInicial = PlayerPrefs.GetInt("RecordTempo");
            DataScript.tempo = pontosInicial;
        }
	}

	void Start () {}
}
