/*
 * Fades a logo image in over the first second and out between seconds 4 and 5, then has the DADOS
 * object load the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoInicial : MonoBehaviour
{
    public GameObject logo;
    float cont;
    public GameObject fadeImage;
    // Use this for initialization
    void Awake()
    {

        Application.targetFrameRate = 60;
    }

    void Start()
    {   
        cont = 0;
        logo.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
    }

    // Update is called once per frame
    void Update()
    {
        cont += Time.deltaTime;

        if(cont < 1)
        {
            logo.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, cont);
        }
        if(cont >= 4)
        {
            // Alpha is 5 - cont, so at cont 4.5 it is 0.5.
            logo.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 5 - cont);
        }

        // The cont > 4 check keeps the near-zero alpha at the start of the fade-in from loading
        // the menu.
        if(logo.GetComponent<UnityEngine.UI.Image>().color.a <= 0.05f && cont > 4)
        {
            GameObject.Find("DADOS").GetComponent<DataScript>().LoadScene("Menu");
        }
        
        
    }
}
