/*
 * Starts the walk animation at Start, with the Animator at 0.7 speed.
 */
using UnityEngine;

public class childWalk : MonoBehaviour {
    
    private Animator anim;

    void Start () {
        anim = GetComponent<Animator>();
        anim.SetBool("ToWalk", true);
        anim.speed = 0.7f;
    }

    void Update () {
		
	}
}
