using UnityEngine;

public class ParticulaMagiaScript : MonoBehaviour {
    private float contTime;
    public float valorTempoDestruição;
	// Use this for initialization
	void Start () {
        contTime = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
        contTime += Time.deltaTime;
        // Lifetime is set per prefab in the inspector; zero or less destroys on the first frame.
        if(contTime >= valorTempoDestruição)
            Destroy(this.gameObject);
	}
}
