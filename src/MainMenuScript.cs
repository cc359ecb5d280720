/*
 * Handles the main menu buttons with click sounds and delayed actions. Start resets Time.timeScale
 * and plays the play button animation after six seconds. onPlay mutes the MainCam audio, shows the
 * loading image and loads the level-select scene a second later. The exit, close and no handlers
 * switch the MainCam audio source off or back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenuScript : MonoBehaviour {
	public GameObject Load_Image;
	public GameObject PlayAnim;
	public AudioClip buttonsound;
	public GameObject MainCam;
	public AudioClip Pausesound;
	SoundManager sM;
	void Start () {
		// The Invoke delays below run on scaled time, so they need a time scale above 0.
		Time.timeScale = 1;
		sM = FindObjectOfType<SoundManager> ();
		Invoke ("AnimWait",6.0f);
	}
	void AnimWait()
	{
		PlayAnim.GetComponent<Animation> ().Play ("PlayScaleAnim");
	}
	void DelayPlay()
	{
		SceneManager.LoadScene ("LevelSelection_sir");
	}
	public void onPlay()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (buttonsound);
		MainCam.GetComponent<AudioSource> ().enabled = false;
		Load_Image.SetActive (true);
		Invoke ("DelayPlay", 1);
	}
	public void Close_button()
	{
		MainCam.GetComponent<AudioSource> ().enabled = true;
		gameObject.GetComponent<AudioSource>().PlayOneShot (buttonsound);
	}
	public void onExit()
	{
		MainCam.GetComponent<AudioSource> ().enabled = false;
		gameObject.GetComponent<AudioSource>().PlayOneShot (buttonsound);
		// ExitDelay only plays a sound; the camera audio stays off.
		Invoke ("ExitDelay", 1);
	}
	void ExitDelay()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (Pausesound);
	}
	public void onRateus()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (buttonsound);

	}
	public void onMoreApp()
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot (buttonsound);

	}
	public void No()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (buttonsound);
		// The MainCam audio is re-enabled one second after the click.
		Invoke ("NoDelay", 1);
	}
	void NoDelay()
	{
		MainCam.GetComponent<AudioSource> ().enabled = true;
	}
	public void Yes()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (buttonsound);
	}
}
