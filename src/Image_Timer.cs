/*
 * Drains a fuel gauge image every frame and refills it while a car is at a refill point. While
 * timebar is false, Update lowers Fuel_Filler by 0.00005 per frame and reports a failed level to
 * LevelManage at empty. Fuel_filler raises the gauge and, once it is full, hides the collider
 * stored by Refill_Collider_False.
 */
using UnityEngine;
using UnityEngine.UI;
public class Image_Timer : MonoBehaviour {
	public Image Time_Image;
	public Image Fuel_Filler;
	public Animation TimeAnim;
	public Animation FuelAnim;
	LevelManage lm;
	public static bool obj;
	public bool timebar;
	GameObject colli;
	void Start () {
		lm = FindObjectOfType<LevelManage>();
		Time_Image = Time_Image.GetComponent<Image>();
		Fuel_Filler = Fuel_Filler.GetComponent<Image> ();
		timebar = false;
		obj = false;
	}
	void Update () {
		if (timebar == false)
		{
			Fuel_empty ();
		}
	}
	public void Refill_Collider_False(GameObject col)
	{
		colli = col.gameObject;
	}
	public void Fuel_filler(GameObject Car)
	{
		// Each call adds 0.001, so 1000 calls fill an empty gauge.
		Fuel_Filler.fillAmount += 0.001f;
		if (Fuel_Filler.fillAmount == 1.0f) 
		{
			colli.gameObject.SetActive (false);
			Car.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			timebar = false;
		}
	}
	public void Fuel_empty()
	{
		Fuel_Filler.fillAmount -= 0.00005f;
		if (Fuel_Filler.fillAmount == 0) 
		{
				lm.LevelField ();
				// Setting timebar stops further draining, so LevelField is called only once.
				timebar = true;
		}
	}
}
