/*
 * Assigns a movie texture to this object's material and starts playback.
 */
using UnityEngine;

public class Movieplayer : MonoBehaviour {
	
	public MovieTexture movTexture;
	
	void Start() {
		renderer.material.mainTexture = movTexture;
		movTexture.Play();
	}
	
	void Update () {
		
	}
}
