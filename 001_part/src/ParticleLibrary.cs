using UnityEngine;

public class ParticleLibrary : MonoBehaviour {

	
	public static Texture2D 			coinTexture;
	
	// Use this for initialization
	void Start () {
		// Null until this Start has run.
		coinTexture = (Texture2D)Resources.Load("coin");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
