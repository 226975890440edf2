using UnityEngine;

public class DarkenLight : MonoBehaviour {
	public bool lightActive = false;
	public Light myLight;
	public float fadeSpeed = .01f;
	
	// Update is called once per frame
	void Update () {


			lightDimmer(fadeSpeed);
		
	}
	 void lightDimmer(float amount)
	{
		// Scaled by Time.deltaTime, so intensity drops by fadeSpeed per second with no lower bound
		// checked here.
		myLight.intensity -= amount * Time.deltaTime;
	}
}
