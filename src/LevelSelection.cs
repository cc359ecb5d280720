/*
 * Drives the level-select screen. Start hides the lock overlays of unlocked levels, using the
 * UnlockLevels preference capped at 8. OnLevelSelect highlights the chosen button, stores its
 * number as LevelNo and loads the city scene. Back returns to the main menu after two one-second
 * delays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour {
	public GameObject[] locks;
	public static LevelSelection ls;
	int lastno;
	public GameObject[] Level;
		public GameObject Loading;
		public GameObject Back;
		public static int level_no;
		public AudioClip butsound;
		Sprite NormelImg;
		void Awake()
		{
		ls = this;
		}
		void Start () {
		Time.timeScale = 1;
		// A missing key counts as 1. With UnlockLevels at 3, locks[0] to locks[2] are hidden.
		int no=PlayerPrefs.GetInt("UnlockLevels",1);
		if (PlayerPrefs.GetInt ("UnlockLevels") >= 8) {
			no = 8;
		}
		for (int i = 0; i < no; i++)
		{
			locks [i].gameObject.SetActive (false);
		}
		}
		public void OnLevelSelect(int no)
		{
		// A level can be chosen only when its button's first child is inactive in the hierarchy.
		if (Level[no-1].transform.GetChild(0).gameObject.activeInHierarchy == false) {
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (butsound);
			// lastno holds a 1-based level number, so it is turned into an index before the
			// previous button is reset to white.
			if (lastno != 0) {
				lastno--;
			}
			Level [lastno].gameObject.GetComponent<Image> ().color = Color.white;
			Level [no - 1].gameObject.GetComponent<Image> ().color = Color.gray;
			lastno = no;
			OnPlay ();
		}
		}
		public void OnPlay()
		{
			if (lastno != 0)
			{
				Loading.SetActive (true);
				PlayerPrefs.SetInt ("LevelNo",lastno);
				SceneManager.LoadScene ("RCC City");
			}
		}
		public void onBack()
		{
			Back.GetComponent<Animation> ().Play ("BackAnim");
			Invoke ("BackDelay",1.0f);
		}
		void BackDelay()
		{
			Loading.SetActive (true);
			Invoke ("onBack_Delay",1.0f);
		}
		void onBack_Delay()
		{
			SceneManager.LoadScene ("Main_Menu");
		}
		public void sounds()
		{
			Camera.main.GetComponent<AudioSource> ().PlayOneShot (butsound);
		}
}
