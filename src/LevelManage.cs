/*
 * Runs a level of the city scene from the LevelNo preference. Awake places the bus at that level's
 * start point, points the RCC camera at it, activates the level object and types its objective.
 * The pause, resume, restart, main menu, next and completion buttons call the public methods,
 * which share the SoundManager, Image_Timer and timer found in Start. Pause and failure freeze
 * play by setting Time.timeScale to 0 after a delay, and tm.timebar stops or restarts the fuel
 * drain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelManage : MonoBehaviour {
	public Image ReviveTimeBar;
	public Image RevivePetrolBar;
	public GameObject RewardedTimerVideoDialogue;
	public GameObject RewardedPetrolVideoDialogue;
	public GameObject NoVideoAvailableDialogue;
		public GameObject[] Levels;
		public GameObject[] Level_start_point;
		public GameObject Bus;
		public GameObject UI_Hide;
		public GameObject Level_Complete_Dialogbox;
		public GameObject Level_Complete_Image;
		public GameObject RCcCamera;
		public GameObject Pause_Dialouge_Box;
		public AudioClip LevelCompleteSound;
		public AudioClip LevelFieldSound;
		public AudioClip Pausesound;
		public AudioClip Buttonsound;
		public AudioClip typeWriter;
		public Text messageText;
		public Camera Internal_camera;
		public GameObject Level_Field;
		public GameObject Message_box;
		public GameObject Message_Back;
		public GameObject Level_strt_UIMask;
		SoundManager sm;
		public int uservalue;
		Image_Timer tm;
		timer tc;
		GameObject Levelss;
		private GameObject Car;
		/// <summary>
		/// Awake runs before any Start in the scene, so the bus is placed before play begins. A
		/// LevelNo of 1 picks Level_start_point[0] and Levels[0], and so on up to 8. Any other
		/// value leaves every level inactive and the bus where it stands.
		/// </summary>
		void Awake()
		{
			uservalue=PlayerPrefs.GetInt("LevelNo");
		if(uservalue==1)
		{
			Level1_Message();
			Bus.transform.position=Level_start_point [0].transform.position;
			Bus.transform.rotation = Level_start_point [0].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [0].SetActive (true);
		}
		if(uservalue==2)
		{
			Level2_Message();
			Bus.transform.position=Level_start_point [1].transform.position;
			Bus.transform.rotation = Level_start_point [1].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [1].SetActive (true);
		}
		if(uservalue==3)
		{
			Level3_Message();
			Bus.transform.position=Level_start_point [2].transform.position;
			Bus.transform.rotation = Level_start_point [2].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [2].SetActive (true);
		}
		if(uservalue==4)
		{
			Level4_Message();
			Bus.transform.position=Level_start_point [3].transform.position;
			Bus.transform.rotation = Level_start_point [3].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [3].SetActive (true);
		}
		if(uservalue==5)
		{
			Level5_Message();
			Bus.transform.position=Level_start_point [4].transform.position;
			Bus.transform.rotation = Level_start_point[4].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [4].SetActive (true);
		}
		if(uservalue==6)
		{
			Level6_Message();
			Bus.transform.position=Level_start_point [5].transform.position;
			Bus.transform.rotation = Level_start_point [5].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [5].SetActive (true);
		}
		if(uservalue==7)
		{
			Level7_Message();
			Bus.transform.position=Level_start_point [6].transform.position;
			Bus.transform.rotation = Level_start_point [6].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [6].SetActive (true);
		}
		if(uservalue==8)
		{
			Level8_Message();
			Bus.transform.position=Level_start_point [7].transform.position;
			Bus.transform.rotation = Level_start_point [7].transform.rotation;
			RCcCamera.GetComponent<RCC_Camera> ().playerCar =Bus.transform;
			Levels [7].SetActive (true);
		}
		}
		/// <summary>
		/// Restart and Next reload the scene without restoring Time.timeScale, which Pause or
		/// LevelField may have left at 0, so it is set back to 1 here.
		/// </summary>
		void Start () {
			sm = FindObjectOfType<SoundManager> ();
			Time.timeScale = 1;
			tm = FindObjectOfType<Image_Timer> ();
			tc = FindObjectOfType<timer>();
	}
	/// <summary>
	/// Each LevelN_Message shows the message box and the start mask and types that level's
	/// objective. Message_ok later hides both.
	/// </summary>
	void Level1_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("从公共汽车站接孩子，把他们送到学校"));
	}
	void Level2_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("从公共汽车站接孩子，把他们送到学校"));
	}
	void Level3_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("把孩子送到不同的校园"));
	}
	void Level4_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("把孩子从汽车站接过来，加满水箱，然后把他们送到学校"));
	}
	void Level5_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("从车站接孩子，把他们送到学校，然后停车"));
	}
	void Level6_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("把孩子从公交车站接过来，加满水箱，然后把孩子放到游戏区"));
	}
	void Level7_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("把孩子从游乐场接回家"));
	}
	void Level8_Message()
	{
		Message_box.SetActive (true);
		Level_strt_UIMask.SetActive (true);
		StartCoroutine (WriteObjectiveText ("把孩子从汽车站接过来，放到学校，然后再加满水箱"));
	}
	/// <summary>
	/// Appends one character every 0.1 s with a typing click, so a 20-character text takes about 2
	/// s. Realtime waits keep it typing even while Time.timeScale is 0. The text is appended to
	/// whatever messageText already holds.
	/// </summary>
	IEnumerator WriteObjectiveText(string objectiveText)
	{
		for (int i = 0; i < objectiveText.Length; i++)
		{
			yield return new WaitForSecondsRealtime (0.1f);
			Message_box.GetComponent<AudioSource> ().PlayOneShot (typeWriter);
			messageText.text = messageText.text+objectiveText[i];
		}
	}
	/// <summary>
	/// Mutes the camera audio, opens the pause dialog and stops the fuel drain. The freeze itself
	/// waits one second in PauseDelay, after the dialog animation has started.
	/// </summary>
	public void Pause()
	{
		sm.soundoff ();
		Level_Complete_Image.SetActive (true);
		Pause_Dialouge_Box.GetComponent<Animation> ().Play("ResumeDilougeAnim");
		gameObject.GetComponent<AudioSource> ().PlayOneShot (Pausesound);
		tm.timebar = true;
		Pause_Dialouge_Box.SetActive (true);
		Invoke ("PauseDelay",1.0f);
	}
	void PauseDelay()
	{
		UI_Hide.SetActive (true);
		Time.timeScale = 0;
	}
	/// <summary>
	/// Clears the pause and fail overlays and re-enables the fuel drain before reloading the city
	/// scene, where Awake reads the same LevelNo again.
	/// </summary>
	public void Restart()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (Buttonsound);
		Invoke("SoundDelay",2.0f);
		UI_Hide.SetActive (false);
		Level_Complete_Image.SetActive (false);
		tm.timebar = false;
		SceneManager.LoadScene ("RCC City");
	}
	void SoundDelay()
	{
		sm.soundon ();
	}
	/// <summary>
	/// Undoes everything Pause sets. The camera audio returns one second later through SoundDelay.
	/// </summary>
	public void Resume()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (Buttonsound);
		Level_Complete_Image.SetActive (false);
		Invoke ("SoundDelay", 1.0f);
		// A pause under a second old has not frozen the game yet.
		CancelInvoke ("PauseDelay");
		Time.timeScale = 1;
		tm.timebar = false;
		UI_Hide.SetActive (false);
		Pause_Dialouge_Box.SetActive (false);
	}
	public void MainMenu()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (Buttonsound);
		Level_Complete_Image.SetActive (false);
		Time.timeScale = 1;
		UI_Hide.SetActive (false);
		tm.timebar = false;
		SceneManager.LoadScene ("Main_Menu");
	}
	/// <summary>
	/// Advances LevelNo and wraps 8 back to 1. For example, 3 becomes 4, the city scene reloads,
	/// and Awake sets up level 4.
	/// </summary>
	public void Next()
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (Buttonsound);
		int no=PlayerPrefs.GetInt("LevelNo");
		if (no < 8)
		{
			PlayerPrefs.SetInt ("LevelNo",no+1);
			Levels [1].SetActive (true);
		}
		else
		{
			PlayerPrefs.SetInt ("LevelNo",1);
		}
		SceneManager.LoadScene ("RCC City");
	}
	public void onComplete()
	{
		// Unlocks the level after this one; replaying a beaten level unlocks nothing new.
		PlayerPrefs.SetInt ("UnlockLevels",Mathf.Max(PlayerPrefs.GetInt("UnlockLevels",1),PlayerPrefs.GetInt("LevelNo")+1));
		gameObject.GetComponent<AudioSource> ().PlayOneShot (LevelCompleteSound);
		Level_Complete_Dialogbox.SetActive (true);
		UI_Hide.SetActive (true);
		// Stopping the fuel drain keeps Image_Timer from reporting a failure after the win.
		tm.timebar = true;
	}
	/// <summary>
	/// Called by Image_Timer when the fuel empties and by timer at time-out. It shows the fail
	/// dialog and freezes play two seconds later in FieldDelay.
	/// </summary>
	public void LevelField()
	{
		Level_Field.SetActive (true);
		Level_Complete_Image.SetActive (true);
		sm.soundoff ();
		gameObject.GetComponent<AudioSource> ().PlayOneShot (LevelFieldSound);
		Invoke ("FieldDelay", 2.0f);
	}
	void FieldDelay()
	{
		UI_Hide.SetActive (true);
		Time.timeScale = 0;
	}
	/// <summary>
	/// Plays the back animation and hides the objective box and mask one second later.
	/// </summary>
	public void Message_ok()
	{
		Message_Back.GetComponent<Animation> ().Play ("BackAnim");
		Invoke ("ObjectiveDelay", 1.0f);
	}
	void ObjectiveDelay()
	{
		Message_box.SetActive (false);
		Level_strt_UIMask.SetActive (false);
	}
}
