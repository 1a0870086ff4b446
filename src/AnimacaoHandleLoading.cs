/*
 * Plays a looping sprite animation on this object's Image. Awake picks one sprite set at random,
 * and ChangeFrame then advances one frame every 0.18 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AnimacaoHandleLoading : MonoBehaviour
{
    [System.Serializable]
    public struct SpritesAnim
    {
        public Sprite[] sprites;

    }
    public SpritesAnim[] matrizSprites = new SpritesAnim[2];


    [SerializeField]
    private int frameAnim;

    private Sprite[] arrayAnim;

    private Image img;
    
    private void Awake()
    {
        img = GetComponent<Image>();

        // Flooring a float drawn up to Length - 0.01 gives a valid index. With 2 sets, a value
        // from 0 to 1.99 floors to 0 or 1.
        int numeroRandom = Mathf.FloorToInt(Random.Range(0, matrizSprites.Length - 0.01f));

        arrayAnim = matrizSprites[numeroRandom].sprites;

        StartCoroutine(ChangeFrame());
    }

    IEnumerator ChangeFrame()
    {

            while (true)
            {

            yield return new WaitForSeconds(0.18f);
            img.sprite = arrayAnim[frameAnim];

      
            frameAnim++;
            // Wraps back to the first frame so the loop never indexes past the array.
            if (frameAnim == arrayAnim.Length)
            {
               frameAnim = 0;
            }
            }
    }





}
