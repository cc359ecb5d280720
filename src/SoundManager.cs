/*
 * Switches the RCC camera's audio source off and on for LevelManage's pause, fail and resume
 * flows, and plays the horn clip once on the Horn object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public GameObject Horn;
	public AudioClip hornsound;
	public AudioClip PauseSound;
	public AudioClip ButtonSound;
	public GameObject RccCam;
	LevelManage Lm;
	void Start () {
		Lm = FindObjectOfType<LevelManage> ();
	}
	void Update () {
		
	}
	public void soundoff()
	{
		RccCam.GetComponent<AudioSource> ().enabled= false;
	}
	public void soundon()
	{
		RccCam.GetComponent<AudioSource> ().enabled=true ;
	}
	public void hornsounds()
	{
		Horn.GetComponent<AudioSource> ().PlayOneShot (hornsound);
	}
}
