/*
 * Decides the round's outcome from the player's trigger and collision events. Staying inside a
 * dock trigger for four seconds records a win, and leaving it cancels the pending win. The first
 * non-dock collision bumps a saved counter, shows the saveMe object's first child, hides eight
 * canvas children, silences audio and pauses time. Later collisions record a loss after two
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Crash : MonoBehaviour {

	public AudioClip crash;
	public AudioClip siren;
	private GameObject dock;
	[HideInInspector]
	public bool ignoreCollision=false;
	private bool saveMeFlag=true;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="dock"){
			dock=other.gameObject;
			// Runs once on entry, queueing one call that fires four seconds later.
			Invoke("win",4f);
		}
		
	}
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag=="dock"){
			// With no arguments this cancels every pending Invoke on this component, and here that
			// can only be win.
			CancelInvoke();
		}
	}

	void OnCollisionEnter (Collision other) 
	{
		if(!ignoreCollision&&other.gameObject.tag!="dock"){
			audio.PlayOneShot(crash);
			if (saveMeFlag){
				saveMeFlag=false;
				PlayerPrefs.SetInt("saveMe",PlayerPrefs.GetInt("saveMe")+1);
				GameObject.FindGameObjectWithTag("saveMe").transform.GetChild(0).gameObject.SetActive(true);
				Transform canvasTransform = GameObject.Find("Canvas").transform;
				for(int i=0;i<8;i++){
					canvasTransform.GetChild(i).gameObject.SetActive(false);
				}
				gameObject.GetComponent<AudioSource>().enabled=false;
				transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled=false;
				Time.timeScale=0;
			}
			else
				StartCoroutine(wait());
		}
		
	}

	public void callRoutine(){
		StartCoroutine (wait ());
	}

	IEnumerator wait() 
	{
		// WaitForSeconds counts scaled time, so this delay stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetString("gameover","lose");
		GameObject.Find("UI Controller").GetComponent<UITriger>().flag=true;
	}
	void win(){
		dock.audio.Play();
		PlayerPrefs.SetString("gameover","win");
		GameObject.Find("UI Controller").GetComponent<UITriger>().flag=true;
	}
}
