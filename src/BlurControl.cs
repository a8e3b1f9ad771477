/*
 * Drives a material's "_blurSizeXY" property from the Up and Down buttons, changing it by one unit
 * per second of holding, keeping it between 0 and 20, and showing the current value on screen.
 */
using UnityEngine;

public class BlurControl : MonoBehaviour {

	private float value;

	// Use this for initialization
	void Start () {
		value = 0;
		transform.renderer.material.SetFloat("_blurSizeXY", value);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetButton("Up")) {
			
			// Scaling by Time.deltaTime keeps the rate independent of frame rate, so holding Up
			// for 2 seconds adds about 2.
			value = value + (Time.deltaTime * 1.0f);
			
			// CLAMP Max
			if (value > 20) {
				value = 20;
			}
			
			transform.renderer.material.SetFloat("_blurSizeXY", value);
		}
		
		// blur down
		else if (Input.GetButton("Down")) {
			
			value = (value - (Time.deltaTime * 1.0f)) % 20;
			
			// CLAMP Min
			if (value < 0) {	
				value = 0;
			}
			
			transform.renderer.material.SetFloat("_blurSizeXY", value);
		}		
	}
	
	void OnGUI () {
		GUI.TextArea(new Rect(10, 10, 200, 50), "Press the 'Up' and 'Down' arrows \nto interact with the blur plane\nCurrent value: " + value);
	}
}
