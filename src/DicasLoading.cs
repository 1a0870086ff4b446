/*
 * Picks a loading-screen tip and writes it to a UI text in Portuguese or English, depending on the
 * saved "Lingua" preference. Start writes the coin-video tip, then draws an index from 0 to 6 and
 * hands it to SwitchText, which overwrites the text with the tip for that index. If "Lingua" is
 * neither 0 nor 1, no branch writes anything, so the label keeps the text it already had.
 */
using UnityEngine;
using UnityEngine.UI;


public class DicasLoading : MonoBehaviour {

    /// <summary>
    /// Must be assigned in the Inspector, since every branch that matches a language writes to it.
    /// </summary>
    public Text textDicaLoading;

    // Use this for initialization
    void Start () {
        // "Lingua" 1 selects the Portuguese string and 0 the English one. The same check is
        // repeated in every case of SwitchText.
        if (PlayerPrefs.GetInt("Lingua") == 1) {
            textDicaLoading.text = "ASSISTA VIDEOS CLICANDO NO BOTÃO INFERIOR CENTRAL DA TELA INICIAL DO MENU PARA GANHAR 100 MOEDAS.";
        } else if (PlayerPrefs.GetInt("Lingua") == 0) {
            textDicaLoading.text = "WATCH VIDEOS BY CLICKING THE BOTTOM CENTER BUTTON OF THE MENU'S HOME SCREEN TO EARN 100 COINS.";
        }



        // The float range includes its upper bound, so flooring gives 0 to 6. For example, 3.7
        // gives 3 and 6.99 gives 6. Index 6 covers an interval only 0.99 wide, so it comes up
        // slightly less often than each of the other indices.
        int i = Mathf.FloorToInt(Random.Range(0f, 6.99f));
        SwitchText(i);

    }


    /// <summary>
    /// Maps an index to one tip. An index outside 0 to 6 matches no case, and the text is left as
    /// it was.
    /// </summary>
    void SwitchText(int i) {
        switch (i) {
            case 0:
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textDicaLoading.text = "TENTE FAZER ATAQUES LONGOS E ACERTAR MAIS INIMIGOS, ASSIM MULTIPLICARÁ SEUS GANHOS.";
                } else if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textDicaLoading.text = "TRY TO MAKE LONG ATTACKS AND HIT MORE ENEMIES, THUS MULTIPLYING YOUR GAINS.";
                }

            break;

            case 1:
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textDicaLoading.text = "PRESTE ATENÇÃO NAS PORTAS. HÁ UM AVISO QUANDO UM INIMIGO SAIRÁ.";
                } else if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textDicaLoading.text = "PAY ATTENTION TO THE DOORS. THERE IS A WARNING WHEN AN ENEMY WILL LEAVE.";
                }
                
                break;

            case 2:
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textDicaLoading.text = "A ESPADA, NA TELA DE SELEÇÃO DE PERSONAGENS, INDICA SE O PERSONAGEM PODE EXECUTAR DOIS ATAQUES SEGUIDOS OU NÃO.";
                } else if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textDicaLoading.text = "THE SWORD, ON THE CHARACTER SELECTION SCREEN, INDICATES WHETHER THE CHARACTER CAN PERFORM TWO ATTACKS CONSECUTIVES OR NOT.";
                }
                
                break;

            case 3:
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textDicaLoading.text = "A BOTA VERDE, NA TELA DE SELEÇÃO DE PERSONAGENS, INDICA A VELOCIDADE PERSONAGEM.";
                } else if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textDicaLoading.text = "THE GREEN SHOE, IN THE CHARACTER SELECTION SCREEN, INDICATES THE CHARACTER'S SPEED.";
                }

                break;

            case 4:
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textDicaLoading.text = "O CORAÇÃO, NA TELA DE SELEÇÃO DE PERSONAGENS, INDICA SE O PERSONAGEM PODE REVIVER OU NÃO.";
                } else if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textDicaLoading.text = "THE HEART, ON THE CHARACTER SELECTION SCREEN, INDICATES WHETHER THE CHARACTER CAN REVIVE OR NOT.";
                }

                break;

            case 5:
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textDicaLoading.text = "A MOEDA, NA TELA DE SELEÇÃO DE PERSONAGENS, INDICA QUANTO DE MOEDA O PERSONAGEM GANHA A CADA INIMIGO DERROTADO.";
                } else if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textDicaLoading.text = "THE COIN, IN THE CHARACTER SELECTION SCREEN, INDICATES HOW MUCH COIN THE CHARACTER GAINS EACH DEFEATED ENEMY.";
                }

                break;

            // Shows the same tip that Start writes first.
            case 6:
                if (PlayerPrefs.GetInt("Lingua") == 1) {
                    textDicaLoading.text = "ASSISTA VIDEOS CLICANDO NO BOTÃO INFERIOR CENTRAL DA TELA INICIAL DO MENU PARA GANHAR 100 MOEDAS.";
                } else if (PlayerPrefs.GetInt("Lingua") == 0) {
                    textDicaLoading.text = "WATCH VIDEOS BY CLICKING THE BOTTOM CENTER BUTTON OF THE MENU'S HOME SCREEN TO EARN 100 COINS.";
                }

                break;


        }


}



}
