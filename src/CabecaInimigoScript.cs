/*
 * Caches the object's SpriteRenderer on Awake in a public field.
 */
using UnityEngine;

public class CabecaInimigoScript : MonoBehaviour
{
    public SpriteRenderer sprite;

    void Awake()
    {
        sprite = GetComponent<SpriteRenderer>();
    }
}
