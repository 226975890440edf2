/*
 * Draws the reticle texture centered on the mouse pointer on every GUI pass.
 */
using UnityEngine;

public class Reticle : MonoBehaviour {
	
	public Texture2D theReticle;

	void OnGUI() {
		float x = Screen.width - (Screen.width-Input.mousePosition.x) - (theReticle.width/2);
		// Y is flipped because GUI coordinates grow downward while mouse coordinates grow upward.
		float y = Screen.height - Input.mousePosition.y - (theReticle.height/2);
		
		GUI.DrawTexture(new Rect(x, y, theReticle.width, theReticle.height), theReticle);
		}
	}
