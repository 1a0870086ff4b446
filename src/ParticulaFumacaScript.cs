using UnityEngine;

public class ParticulaFumacaScript : MonoBehaviour {
    private float contTime;
	// Use this for initialization
	void Start () {
        contTime = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
        contTime += Time.deltaTime;
        // Smoke particles live half a second regardless of the prefab.
        if(contTime >= 0.5)
            Destroy(this.gameObject);
	}
}
