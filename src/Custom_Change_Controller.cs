/*
 * Switches the vehicle's mobile control scheme through RCC_MobileButtons.ChangeController and
 * shows or hides the matching on-screen button objects. Start finds the RCC_MobileButtons in the
 * scene and selects scheme 0. After that, each ChangeControl call advances a shared index and
 * cycles through the schemes.
 */
using UnityEngine;

public class Custom_Change_Controller : MonoBehaviour {

	RCC_MobileButtons rccChangeCustom;

	public GameObject  SteeringButton;
	public GameObject  LeftRightButton;
	public GameObject  MobileTiltButton;
	public GameObject  SteeringWheel;
	public GameObject  LeftMove;
	public GameObject  RightMove;
	/// <summary>
	/// Current scheme number. ChangeControl keeps it between 0 and 3 and wraps 3 back to 0.
	/// </summary>
	int index=0;
	void Start () {
	
		rccChangeCustom = FindObjectOfType<RCC_MobileButtons> ();
		index = 0;
		rccChangeCustom.ChangeController (index);
	}
	
	void Update () {
		
	}

	public void ChangeControl()
	{
		if ( index < 0 || index > 2) {
			index = 0;
		}

		// Passes the old index and then increments it. From 1, this sends 1, the index becomes 2,
		// and the index==2 block sends 2 with the left/right buttons shown.
		rccChangeCustom.ChangeController (index++);
  
		if(index==0)
		{   
			SteeringButton.SetActive(false);
			LeftRightButton.SetActive(true);
			MobileTiltButton.SetActive(false);
			rccChangeCustom.ChangeController (index);
		}
		if(index==1)
		{
			SteeringButton.SetActive(true);
			LeftRightButton.SetActive(false);
			MobileTiltButton.SetActive(false);
			rccChangeCustom.ChangeController (index);
		}
		if(index==2)
		{
			SteeringButton.SetActive(false);
			LeftRightButton.SetActive(true);
			MobileTiltButton.SetActive(false);
			rccChangeCustom.ChangeController (index);
				}
		// After scheme 2 the index reaches 3. It wraps to 0, and the tilt button and both move
		// objects are shown.
		if(index==3)
		{
			index=0;
			LeftMove.SetActive(true);
			RightMove.SetActive(true);
			LeftRightButton.SetActive(false);
			MobileTiltButton.SetActive(true);
			rccChangeCustom.ChangeController (index);
			print (index);
		}


	}
}
