/*
 * Localizes menu and tutorial texts from the saved PlayerPrefs key Lingua, where 1 selects
 * Portuguese and 0 English, and shows the matching flag on the language button. Start applies the
 * stored choice, and TrocaBandeira flips the key and rewrites the same texts. Both also call
 * Trocatexto on the main camera's TextoPersonagensEscolhaScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrocaLingua : MonoBehaviour {
    public Button buttonTrocaLingua;
    /// <summary>
    /// Indexed directly by the Lingua value, so entry 0 is the English flag and entry 1 the
    /// Portuguese one.
    /// </summary>
    public Sprite[] bandeiras;

    public Text textPainelConfig, textGanhaMoeda,
    textDevelopers, textMusicProductor, tutorial1, tutorial2;

    // Use this for initialization
    void Start() {
        // An unset key reads as 0, so a first run shows English; any value other than 0 or 1
        // changes no text here.
        if (PlayerPrefs.GetInt("Lingua") == 1) {
            Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
            textPainelConfig.text ="SALVE SEUS DADOS DO JOGO NA NUVEM OU BAIXE DADOS JÁ SALVOS ANTERIORMENTE.";
            textGanhaMoeda.text = "VOCÊ GANHOU 100 MOEDAS!";
            textDevelopers.text = "DESENVOLVEDORES:";
            textMusicProductor.text = "PRODUÇÃO MUSICAL:";
            tutorial1.text = "TOQUE RÁPIDO PARA DAR UM DASH ATTACK";
            tutorial2.text = "TOQUE E SEGURE \n PARA CAMINHAR";
        } else if (PlayerPrefs.GetInt("Lingua") == 0) {
            Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();
            textPainelConfig.text = "SAVE YOUR GAME DATA IN THE CLOUD OR DOWNLOAD PREVIOUSLY SAVED DATA.";
            textGanhaMoeda.text = "YOU WON 100 COINS!";
            textDevelopers.text = "DEVELOPERS:";
            textMusicProductor.text = "MUSIC PRODUCER:";
            tutorial1.text = "QUICK TAP \n TO GIVE A \n DASH \n ATTACK";
            tutorial2.text = "TAP AND \n HOLD TO \n WALK";
        }

        buttonTrocaLingua.GetComponent<Image>().sprite = bandeiras[PlayerPrefs.GetInt("Lingua")];
    }

    /// <summary>
    /// Toggles between the two languages. The key is written before Trocatexto is called and before
    /// the flag lookup below; for example, 0 becomes 1, and bandeiras[1] is shown.
    /// </summary>
    public void TrocaBandeira() {
        //Brazil
        if (PlayerPrefs.GetInt("Lingua") == 0) {
            PlayerPrefs.SetInt("Lingua", 1);
            Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();

            if (PlayerPrefs.GetInt("Lingua") == 1) {
                textPainelConfig.text = "SALVE SEUS DADOS DO JOGO NA NUVEM OU BAIXE DADOS JÁ SALVOS ANTERIORMENTE.";
            }
            textGanhaMoeda.text = "VOCÊ GANHOU 100 MOEDAS!";
            textDevelopers.text = "DESENVOLVEDORES:";
            textMusicProductor.text = "PRODUÇÃO MUSICAL:";
            tutorial1.text = "TOQUE RÁPIDO PARA DAR UM DASH ATTACK";
            tutorial2.text = "TOQUE E SEGURE \n PARA CAMINHAR";
        }
        //English
        else if (PlayerPrefs.GetInt("Lingua") == 1) {
            PlayerPrefs.SetInt("Lingua", 0);
            Camera.main.GetComponent<TextoPersonagensEscolhaScript>().Trocatexto();

            if (PlayerPrefs.GetInt("Lingua") == 0) {
                textPainelConfig.text = "SAVE YOUR GAME DATA IN THE CLOUD OR DOWNLOAD PREVIOUSLY SAVED DATA.";
            }
            textGanhaMoeda.text = "YOU WON 100 COINS!";
            textDevelopers.text = "DEVELOPERS:";
            textMusicProductor.text = "MUSIC PRODUCER:";
            tutorial1.text = "QUICK TAP \n TO GIVE A \n DASH \n ATTACK";
            tutorial2.text = "TAP AND \n HOLD TO \n WALK";
        }
        // Runs after either branch, so the button shows the flag for the language just selected.
        buttonTrocaLingua.GetComponent<Image>().sprite = bandeiras[PlayerPrefs.GetInt("Lingua")];
    }
}
