/*
 * Removes the GameObject holding this component whenever Destroy is called.
 */
using UnityEngine;

public class Renaceno : MonoBehaviour
{
	public void Destroy()
	{
		Destroy(gameObject);
	}
}
