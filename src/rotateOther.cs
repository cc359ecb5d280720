/*
 * When a Bus_Cube collider enters the trigger, turns a Player-tagged object to 90 degrees local
 * yaw and a Player1-tagged object to 0.
 */
using UnityEngine;

public class rotateOther : MonoBehaviour {

	void Start () {
		
	}
	void Update ()
	{
		
	}
		void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.tag == "Bus_Cube") 
			{
			if(gameObject.tag=="Player")
			{
				gameObject.transform.localRotation = Quaternion.Euler (0, 90, 0);
			}else if(gameObject.tag=="Player1")
			{
				gameObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
			}
			}
		}
}
