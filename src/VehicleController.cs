/*
 * Drives the bus through scripted stops in eight levels by reacting to trigger zones it enters,
 * which it picks out by their tag. OnTriggerEnter freezes the bus's Rigidbody and shows UI_Hide.
 * At most stops it also starts a fade, switches to the inside camera and moves the level on by
 * hiding the current stop marker and showing the next one. OnTriggerStay then runs the stop one
 * physics step at a time: it opens the door once and steps stopBar down at a pickup or up at a
 * drop-off by 0.001 per call, or steps the fuel gauge up at a refill. It closes the door once the
 * bar reaches its end. Static one-shot flags, cleared in Start, keep each door open and close from
 * repeating. A stop ends either in Delay, which unfreezes the bus and restores the follow camera,
 * or in DialogBoxDelay, which calls LevelManage.onComplete.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleController : MonoBehaviour
{
    /// <summary>
    /// Stop markers for each level, used in index order: entering a stop's trigger destroys child 1
    /// of the current entry, deactivates it and usually activates the next one. The highest index
    /// used is 1 for levels 1, 3 and 7, 2 for levels 2, 4, 5 and 6, and 3 for level 8, so each
    /// array needs at least one more entry than that. Each indexed entry needs at least two
    /// children.
    /// </summary>
    public GameObject[] L1_Bus_stop, L2_Bus_stop, L3_Bus_Stop, L4_Bus_Stop, L5_Bus_Stop, L6_Bus_Stop, L7_Bus_Stop, L8_Bus_Stop;
    /// <summary>
    /// Fadein needs an Animation holding a clip named FadeIn and is shown for five seconds around
    /// each fade. UI_Hide is switched on while a stop runs and switched off by Delay,
    /// DialogBoxDelay or the first refill step.
    /// </summary>
    public GameObject Fadein, UI_Hide;
    public GameObject cam;
    public GameObject Cars, img;
    /// <summary>
    /// Progress bar for the current stop, read and written only through fillAmount. Pickups reset
    /// it to 1 and drain it to 0, and drop-offs fill it back to 1. One bar serves every stop in a
    /// level.
    /// </summary>
    private Image stopBar;
    /// <summary>
    /// Waiting passengers at each first stop; they are hidden when the bus arrives so the animated
    /// boarding group in the matching Bus_Child object can take their place.
    /// </summary>
    public GameObject L1_FirstStop_Hide_Person, L2_FirstStop_Hide_Person, L2_SecondStop_Hide_Person, L4_FirstStop_Hide_Person, L5_FirstStop_Hide_Person, L6_FirstStop_Hide_Person, L7_FirstStop_Hide_Person, L8_FirstStop_Hide_Person;
    /// <summary>
    /// Each boarding group needs at least three children with an Animator that has a ToWalk bool.
    /// OnTriggerStay sets that bool true when the door opens and false just before it hides the
    /// group.
    /// </summary>
    public GameObject L1_FirstStop_Bus_child, L4_FirstStop_Bus_Child, L5_FirstStop_Bus_Child, L6_FirstStop_Bus_Child, L7_FirstStop_Bus_Child, L8_FirstStop_Bus_Child;
    /// <summary>
    /// Boarding groups for level 2: index 0 is used at Level2_Stop1 and index 1 at Level2_Stop2,
    /// each laid out like the single groups above.
    /// </summary>
    public GameObject[] L2_SecondStop_Bus_Child;
    public Camera Internal_camera;
    /// <summary>
    /// Follow camera object. It is switched off while a stop shows Internal_camera, and it must
    /// carry an AudioSource, which Level1_Stop1 mutes and Delay turns back on.
    /// </summary>
    public GameObject rccCam;
    /// <summary>
    /// Seated passengers, shown inside the bus after boarding and hidden when the drop-off starts.
    /// Level 3 uses L2_Sit_Person for this.
    /// </summary>
    public GameObject L1_Sit_Person, L2_Sit_Person, L4_Sit_Person, L5_Sit_Person, L6_Sit_Person, L7_Sit_Person, L8_Sit_Person;
    /// <summary>
    /// One drop-off group shared by levels 1, 2 and 4 to 8. Like the boarding groups, it needs
    /// three Animator children with a ToWalk bool.
    /// </summary>
    public GameObject Drop_Person_Hide;
    public GameObject[] L3_Sit_Person;
    /// <summary>
    /// Drop-off groups for level 3: index 0 is used for Level3_Drop1 and index 1 for Level3_Drop2.
    /// </summary>
    public GameObject[] L3_Drop_Person_Hide;
    /// <summary>
    /// Barrier gates, each with an Animation clip named BarrierAnim. Indices 0 to 2 match the tags
    /// Barrier0 to Barrier2, so at least three entries are needed.
    /// </summary>
    public GameObject[] Barrier;
    /// <summary>
    /// Fuel gauge for refill stops. It is shown on entering a refill trigger and then rises by
    /// 0.001 on each OnTriggerStay call until it reaches 1.
    /// </summary>
    public Image Petrol_fill_image;
    /// <summary>
    /// Found in Start. DialogBoxDelay calls its onComplete to finish the level.
    /// </summary>
    LevelManage lms;
    /// <summary>
    /// Byesound plays from child 2 of the bus three seconds after the door opens at most pickups.
    /// busdoorsound plays from child 0 on every door open and close.
    /// </summary>
    public AudioClip Byesound, busdoorsound;
    /// <summary>
    /// These are static, so their values are shared by every VehicleController and carry over into
    /// the next scene; Start clears them all. Open_controler and Close_Controler guard the pickup
    /// door. The Drop pairs guard drop-offs: levels 1 and 2 and level 3's first drop use the plain
    /// pair, while level 3's second drop and the drops of levels 4 to 8 use the second_ pair.
    /// refill guards the first refill step.
    /// </summary>
    public static bool Open_controler, Close_Controler, Drop_Open_controler, second_Drop_Open_controler, Drop_Close_Controler, second_Drop_Close_Controler, refill;
    /// <summary>
    /// Found in Start. Every refill branch in OnTriggerStay sets its timebar and calls into it, so
    /// if FindObjectOfType finds none those calls throw.
    /// </summary>
    Image_Timer it;

    // Start is called before the first frame update
    void Start()
    {
        it = FindObjectOfType<Image_Timer>();
        Fadein.SetActive(true);
        // Each level opens with the same fade used at stops: Fadein is shown, plays FadeIn, and
        // FadeDelay hides it five seconds later.
        Fadein.GetComponent<Animation>().Play("FadeIn");
        // Invoke finds the method by its name string, so renaming FadeDelay, Delay, Camera_Change,
        // DialogBoxDelay or byeSoundDelay breaks these calls without a compile error.
        Invoke("FadeDelay", 5f);
        lms = FindObjectOfType<LevelManage>();
        // Because the flags are static, values left over from an earlier scene would otherwise
        // survive and skip the first door open or close.
        Open_controler = false;
        Close_Controler = false;
        Drop_Open_controler = false;
        Drop_Close_Controler = false;
        second_Drop_Open_controler = false;
        second_Drop_Close_Controler = false;
        refill = false;
        // img must carry an Image component, because every pickup and drop-off branch reads and
        // writes stopBar.
        stopBar = img.GetComponent<Image>();
    }

    /// <summary>
    /// Ends a fade by deactivating Fadein. It is scheduled five seconds after each fade starts.
    /// </summary>
    void FadeDelay()
    {
        Fadein.SetActive(false);
    }
    /// <summary>
    /// The object whose trigger the bus entered most recently. Only the barrier branches use it, to
    /// switch that trigger off.
    /// </summary>
    GameObject ColliFalse;

    /// <summary>
    /// Reacts once to each trigger the bus enters, according to its tag. Barrier triggers open
    /// their gate and disappear. Stop triggers freeze the bus, show UI_Hide and move the level's
    /// marker chain on, while OnTriggerStay carries out the stop itself. The stop checks are
    /// separate ifs, but each tests a different tag.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
  
        ColliFalse = col.gameObject;
        // Barrier0 to Barrier2 open the matching Barrier entry and deactivate the trigger itself,
        // so driving back through that spot later does nothing.
        if (col.gameObject.tag == "Barrier0")
        {
            Barrier[0].GetComponent<Animation>().Play("BarrierAnim");
            ColliFalse.SetActive(false);
        }
        else if (col.gameObject.tag == "Barrier1")
        {
            Barrier[1].GetComponent<Animation>().Play("BarrierAnim");
            ColliFalse.SetActive(false);
        }
        else if (col.gameObject.tag == "Barrier2")
        {
            Barrier[2].GetComponent<Animation>().Play("BarrierAnim");
            ColliFalse.SetActive(false);
        }



        // Pickup stop for level 1. All pickups follow these steps: freeze the bus, fade, hide the
        // waiting passengers, swap the marker for the drop-off marker and switch to the inside
        // camera. They then prime the bar and flags that OnTriggerStay drains and tests.
        if (col.gameObject.tag == "Level1_Stop1")
        {
            // A kinematic Rigidbody is not moved by physics, so the bus stays inside the trigger
            // for the whole stop. Delay sets this back to false.
            GetComponent<Rigidbody>().isKinematic = true;

            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);

            L1_FirstStop_Hide_Person.SetActive(false);
            // Destroy takes effect at the end of the frame. The marker itself is deactivated right
            // after, and entry 1 becomes the next target.
            Destroy(L1_Bus_stop[0].transform.GetChild(1).gameObject);
            L1_Bus_stop[0].SetActive(false);
            L1_Bus_stop[1].SetActive(true);
            // Camera_Change is scheduled here with no delay; Level2_Drop schedules it one second
            // later instead.
            Invoke("Camera_Change", 0f);
            // The bar starts full for boarding. OnTriggerStay takes 0.001 off per call, so it
            // empties after about 1000 physics steps, which is 20 seconds at 50 steps a second.
            stopBar.fillAmount = 1;
            // Clearing both flags lets this stop open and close its door once, even if an earlier
            // pickup in the level already set them.
            Open_controler = false;
            Close_Controler = false;
        }
        // Drop-off for level 1. The bar and the Drop flags are not reset here: the pickup left the
        // bar at 0 for it to fill back to 1, and the Drop flags are still false from Start.
        if (col.gameObject.tag == "Level1_Drop")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L1_Bus_stop[1].transform.GetChild(1).gameObject);
            L1_Bus_stop[1].SetActive(false);
            Invoke("Camera_Change", 0f);

        }
        // First pickup of level 2. It follows the same steps as level 1, and index 0 of
        // L2_SecondStop_Bus_Child boards in OnTriggerStay.
        if (col.gameObject.tag == "Level2_Stop1")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            L2_FirstStop_Hide_Person.SetActive(false);
            Destroy(L2_Bus_stop[0].transform.GetChild(1).gameObject);
            L2_Bus_stop[0].SetActive(false);
            L2_Bus_stop[1].SetActive(true);
            Invoke("Camera_Change", 0f);
            stopBar.fillAmount = 1;
            Open_controler = false;
            Close_Controler = false;
        }
        // Second pickup of level 2. Resetting the bar to 1 and clearing both flags again lets the
        // same bar and flags handle a second boarding in one level.
        if (col.gameObject.tag == "Level2_Stop2")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            L2_SecondStop_Hide_Person.SetActive(false);
            Destroy(L2_Bus_stop[1].transform.GetChild(1).gameObject);
            L2_Bus_stop[1].SetActive(false);
            L2_Bus_stop[2].SetActive(true);
            Invoke("Camera_Change", 0f);
            stopBar.fillAmount = 1;
            Open_controler = false;
            Close_Controler = false;
        }
        // Drop-off for level 2. The last marker, entry 2, is removed and no new marker is
        // activated, because DialogBoxDelay ends the level once the bar is full.
        if (col.gameObject.tag == "Level2_Drop")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L2_Bus_stop[2].transform.GetChild(1).gameObject);
            L2_Bus_stop[2].SetActive(false);
            // Here the inside camera starts one second into the fade, instead of with no delay as
            // at the other stops.
            Invoke("Camera_Change", 1f);
        }
        // Level 3 has no pickup and starts with two drop-offs. The bar is not reset, so the first
        // drop drains it from whatever fill it holds.
        if (col.gameObject.tag == "Level3_Drop1")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L3_Bus_Stop[0].transform.GetChild(1).gameObject);
            L3_Bus_Stop[0].SetActive(false);
            L3_Bus_Stop[1].SetActive(true);
            Invoke("Camera_Change", 0f);
            // Level 3 shows L2_Sit_Person as its seated passengers. Both level 3 drop branches in
            // OnTriggerStay hide that same object.
            L2_Sit_Person.SetActive(true);
        }
        // Second drop-off of level 3, which ends its marker chain. OnTriggerStay fills the bar
        // back to 1 and then calls DialogBoxDelay.
        if (col.gameObject.tag == "Level3_Drop2")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L3_Bus_Stop[1].transform.GetChild(1).gameObject);
            L3_Bus_Stop[1].SetActive(false);
            Invoke("Camera_Change", 0f);

        }
        // Pickup for level 4; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level4_Stop1")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            L4_FirstStop_Hide_Person.SetActive(false);
            Destroy(L4_Bus_Stop[0].transform.GetChild(1).gameObject);
            L4_Bus_Stop[0].SetActive(false);
            L4_Bus_Stop[1].SetActive(true);
            Invoke("Camera_Change", 0f);
            stopBar.fillAmount = 1;
            Open_controler = false;
            Close_Controler = false;

        }
        // Refill stop. It freezes the bus and shows the fuel gauge, but plays no fade and keeps
        // the follow camera. OnTriggerStay fills the gauge.
        if (col.gameObject.tag == "Level4_Refill")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            // Only the gauge's visibility changes here; its fillAmount is not reset.
            Petrol_fill_image.gameObject.SetActive(true);
            UI_Hide.SetActive(true);
            Destroy(L4_Bus_Stop[1].transform.GetChild(1).gameObject);
            L4_Bus_Stop[1].SetActive(false);
            L4_Bus_Stop[2].SetActive(true);
        }
        // Drop-off for level 4; the marker chain ends at entry 2.
        if (col.gameObject.tag == "Level4_Drop")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L4_Bus_Stop[2].transform.GetChild(1).gameObject);
            L4_Bus_Stop[2].SetActive(false);
            Invoke("Camera_Change", 0f);

        }
        // Pickup for level 5; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level5_Stop1")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            L5_FirstStop_Hide_Person.SetActive(false);
            Destroy(L5_Bus_Stop[0].transform.GetChild(1).gameObject);
            L5_Bus_Stop[0].SetActive(false);
            L5_Bus_Stop[1].SetActive(true);
            Invoke("Camera_Change", 0f);
            stopBar.fillAmount = 1;
            Open_controler = false;
            Close_Controler = false;

        }
        // Unlike most drop-offs, level 5's activates another marker, entry 2, for the Parking
        // stop. Its OnTriggerStay branch ends with Delay so the bus can drive on.
        if (col.gameObject.tag == "Level5_Drop")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L5_Bus_Stop[1].transform.GetChild(1).gameObject);
            L5_Bus_Stop[1].SetActive(false);
            L5_Bus_Stop[2].SetActive(true);
            Invoke("Camera_Change", 0f);
        }
        // Parking ends level 5. It removes the last marker, switches to the inside camera and
        // calls DialogBoxDelay after three seconds. Delay is never scheduled here, so the bus
        // stays kinematic and the inside camera stays on.
        if (col.gameObject.tag == "Parking")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);

            Destroy(L5_Bus_Stop[2].transform.GetChild(1).gameObject);
            L5_Bus_Stop[2].SetActive(false);
            Invoke("Camera_Change", 0f);
            // The level completes three seconds after the fade starts; stopBar is not used at this
            // stop.
            Invoke("DialogBoxDelay", 3f);
        }
        // Pickup for level 6; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level6_Stop1")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            L6_FirstStop_Hide_Person.SetActive(false);
            Destroy(L6_Bus_Stop[0].transform.GetChild(1).gameObject);
            L6_Bus_Stop[0].SetActive(false);
            L6_Bus_Stop[1].SetActive(true);
            Invoke("Camera_Change", 0f);
            stopBar.fillAmount = 1;
            Open_controler = false;
            Close_Controler = false;
        }
        // Refill for level 6. OnTriggerStay fills the gauge as it does in level 4.
        if (col.gameObject.tag == "Level6_Refill")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            Petrol_fill_image.gameObject.SetActive(true);
            UI_Hide.SetActive(true);
            Destroy(L6_Bus_Stop[1].transform.GetChild(1).gameObject);
            L6_Bus_Stop[1].SetActive(false);
            L6_Bus_Stop[2].SetActive(true);
        }
        // Drop-off for level 6; the marker chain ends at entry 2.
        if (col.gameObject.tag == "Level6_Drop")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L6_Bus_Stop[2].transform.GetChild(1).gameObject);
            L6_Bus_Stop[2].SetActive(false);
            Invoke("Camera_Change", 0f);
        }
        // Pickup for level 7; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level7_Stop1")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            L7_FirstStop_Hide_Person.SetActive(false);
            Destroy(L7_Bus_Stop[0].transform.GetChild(1).gameObject);
            L7_Bus_Stop[0].SetActive(false);
            L7_Bus_Stop[1].SetActive(true);
            Invoke("Camera_Change", 0f);
            stopBar.fillAmount = 1;
            Open_controler = false;
            Close_Controler = false;
        }
        // Drop-off for level 7. It removes entry 1 and activates no further marker.
        if (col.gameObject.tag == "Level7_Drop")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L7_Bus_Stop[1].transform.GetChild(1).gameObject);
            L7_Bus_Stop[1].SetActive(false);
            Invoke("Camera_Change", 0f);
        }
        // Pickup for level 8; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level8_Stop1")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            L8_FirstStop_Hide_Person.SetActive(false);
            Destroy(L8_Bus_Stop[0].transform.GetChild(1).gameObject);
            L8_Bus_Stop[0].SetActive(false);
            L8_Bus_Stop[1].SetActive(true);
            Invoke("Camera_Change", 0f);
            stopBar.fillAmount = 1;
            Open_controler = false;
            Close_Controler = false;
        }
        // Drop-off for level 8. It activates entry 2 for the refill that follows, and its
        // OnTriggerStay branch ends with Delay so the bus can drive on.
        if (col.gameObject.tag == "Level8_Drop")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            UI_Hide.SetActive(true);
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            Destroy(L8_Bus_Stop[1].transform.GetChild(1).gameObject);
            L8_Bus_Stop[1].SetActive(false);
            L8_Bus_Stop[2].SetActive(true);
            Invoke("Camera_Change", 0f);
        }
        // Refill for level 8. It activates entry 3, which is the park stop.
        if (col.gameObject.tag == "Level8_Refill")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            Petrol_fill_image.gameObject.SetActive(true);
            UI_Hide.SetActive(true);
            Destroy(L8_Bus_Stop[2].transform.GetChild(1).gameObject);
            L8_Bus_Stop[2].SetActive(false);
            L8_Bus_Stop[3].SetActive(true);
        }
        
        if (col.gameObject.tag == "Level8_Park")
        {
            GetComponent<Rigidbody>().isKinematic = true;
            // The final parking in level 8 keeps the UI as it is, fades, switches cameras and
            // completes the level.
            Fadein.SetActive(true);
            Fadein.GetComponent<Animation>().Play("FadeIn");
            Invoke("FadeDelay", 5f);
            // Removes the last marker in level 8's chain. As with Parking, nothing here schedules
            // Delay.
            Destroy(L8_Bus_Stop[3].transform.GetChild(1).gameObject);
            L8_Bus_Stop[3].SetActive(false);
            Invoke("Camera_Change", 0f);
            Invoke("DialogBoxDelay", 3f);
        }
    
    }
    /// <summary>
    /// The trigger of the stop in progress. Delay deactivates it, which ends the OnTriggerStay
    /// calls for that stop, and every branch that schedules Delay sets it first.
    /// </summary>
    GameObject stopTrigger;
    /// <summary>
    /// Runs on each physics step while the bus overlaps a trigger, and carries out the stop that
    /// OnTriggerEnter began. Pickups drain stopBar from 1 to 0 and drop-offs fill it to 1, except
    /// level 3's first drop, which drains it. Each stop opens its door on the first call and closes
    /// it once when the bar reaches its end. Refill triggers fill the fuel gauge instead.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Level1_Stop1")
        {  
            stopTrigger = col.gameObject;
            // Steps of 0.001 need not land exactly on 0 in float arithmetic, but Image clamps
            // fillAmount to the range 0 to 1. So the bar does reach 0, and the equality test below
            // succeeds after about 1000 calls.
            stopBar.fillAmount -= 0.001f;
            // Runs on the first call only: it shows the boarding group, opens the door and starts
            // the walkers moving. The flag set at the end makes later calls skip this block.
            if (Open_controler == false)
            {
                L1_FirstStop_Bus_child.SetActive(true);
                // Only this pickup mutes the follow camera's audio; Delay turns it back on.
                rccCam.GetComponent<AudioSource>().enabled = false;
                // Child 0 of the bus must have an AudioSource and an Animation holding both
                // DoorAnim and Door_Close_Anim.
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L1_FirstStop_Bus_child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L1_FirstStop_Bus_child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L1_FirstStop_Bus_child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                // The goodbye sound plays three seconds after the door opens.
                Invoke("byeSoundDelay", 3f);
                Open_controler = true;
            }
            if (stopBar.fillAmount == 0)
            {
                // Boarding has ended: the walkers stop and are hidden, the seated passengers
                // appear and the door closes.
                if (Close_Controler == false)
                {
                    L1_FirstStop_Bus_child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L1_FirstStop_Bus_child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L1_FirstStop_Bus_child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L1_FirstStop_Bus_child.SetActive(false);
                    // These seated passengers stay visible until the level's drop-off branch hides
                    // them.
                    L1_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    // Scheduled once per stop, because the flag below blocks any repeat.
                    Invoke("Delay", 3f);
                }
                // Set outside the inner check so it stays true on every later call while the bar
                // sits at 0. Without it, Delay would be scheduled again on each physics step.
                Close_Controler = true;
            }
        }
        // Drop-off for level 1. The door opens on the first call, and the bar climbs from the 0
        // the pickup left to 1 in about 1000 calls. Then the door closes and the level completes.
        if (col.gameObject.tag == "Level1_Drop")
        {
            // Drop_Open_controler is cleared only in Start, so this block opens the door once per
            // scene.
            if (Drop_Open_controler == false)
            {
                L1_Sit_Person.SetActive(false);
                Drop_Person_Hide.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                Drop_Person_Hide.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Open_controler = true;
            }

            // The bar clamps at 1 just as the pickup's bar clamps at 0, which is what lets the
            // equality test below succeed.
            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (Drop_Close_Controler == false)
                {
                    Drop_Person_Hide.SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    // The level ends three seconds after the door closes. The bus stays frozen and
                    // the trigger stays active.
                    Invoke("DialogBoxDelay", 3f);
                }
                // Stops the door close and DialogBoxDelay from repeating while the bar stays at 1.
                Drop_Close_Controler = true;
            }


        }
        // First pickup of level 2. It follows the same steps as level 1 but does not mute the
        // camera audio.
        if (col.gameObject.tag == "Level2_Stop1")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;
            if (Open_controler == false)
            {
                L2_SecondStop_Bus_Child[0].SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L2_SecondStop_Bus_Child[0].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L2_SecondStop_Bus_Child[0].transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L2_SecondStop_Bus_Child[0].transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Invoke("byeSoundDelay", 3f);
                Open_controler = true;
            }
            if (stopBar.fillAmount == 0)
            {
                if (Close_Controler == false)
                {
                    L2_SecondStop_Bus_Child[0].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L2_SecondStop_Bus_Child[0].transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L2_SecondStop_Bus_Child[0].transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L2_SecondStop_Bus_Child[0].SetActive(false);
                    // Both level 2 pickups show the same L2_Sit_Person.
                    L2_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Close_Controler = true;
            }

        }
        // Second pickup of level 2. It can board again only because OnTriggerEnter reset the bar
        // and both flags.
        if (col.gameObject.tag == "Level2_Stop2")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;

            if (Open_controler == false)
            {
                L2_SecondStop_Bus_Child[1].SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L2_SecondStop_Bus_Child[1].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L2_SecondStop_Bus_Child[1].transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L2_SecondStop_Bus_Child[1].transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Invoke("byeSoundDelay", 3f);
                Open_controler = true;

            }
            if (stopBar.fillAmount == 0)
            {
                if (Close_Controler == false)
                {
                    L2_SecondStop_Bus_Child[1].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L2_SecondStop_Bus_Child[1].transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L2_SecondStop_Bus_Child[1].transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L2_SecondStop_Bus_Child[1].SetActive(false);
                    L2_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Close_Controler = true;
            }

        }
        // Drop-off for level 2. It follows the same steps as level 1's, uses the plain Drop flags
        // and hides L2_Sit_Person.
        if (col.gameObject.tag == "Level2_Drop")
        {
            if (Drop_Open_controler == false)
            {
                L2_Sit_Person.SetActive(false);
                Drop_Person_Hide.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                Drop_Person_Hide.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Open_controler = true;
            }

            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (Drop_Close_Controler == false)
                {
                    Drop_Person_Hide.SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("DialogBoxDelay", 3f);
                }
                Drop_Close_Controler = true;
            }


        }
        // First drop of level 3. It drains the bar and ends with Delay, so the bus drives on to
        // Level3_Drop2, which fills the bar back up.
        if (col.gameObject.tag == "Level3_Drop1")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;
            // This branch uses the plain Drop flags, which is why Level3_Drop2 has the separate
            // second_ flags to open and close its door again.
            if (Drop_Open_controler == false)
            {
                L2_Sit_Person.SetActive(false);
                L3_Drop_Person_Hide[0].SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L3_Drop_Person_Hide[0].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L3_Drop_Person_Hide[0].transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L3_Drop_Person_Hide[0].transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Open_controler = true;
            }
            if (stopBar.fillAmount == 0)
            {
                if (Drop_Close_Controler == false)
                {
                    L3_Drop_Person_Hide[0].SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Drop_Close_Controler = true;
            }

        }
        // Second drop of level 3. It fills the bar and completes the level.
        if (col.gameObject.tag == "Level3_Drop2")
        {
            if (second_Drop_Open_controler == false)
            {
                L2_Sit_Person.SetActive(false);
                L3_Drop_Person_Hide[1].SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L3_Drop_Person_Hide[1].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L3_Drop_Person_Hide[1].transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L3_Drop_Person_Hide[1].transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                second_Drop_Open_controler = true;
            }

            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (second_Drop_Close_Controler == false)
                {
                    L3_Drop_Person_Hide[1].SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("DialogBoxDelay", 3f);
                }
                second_Drop_Close_Controler = true;
            }


        }
        // Pickup for level 4; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level4_Stop1")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;
            if (Open_controler == false)
            {
                L4_FirstStop_Bus_Child.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L4_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L4_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L4_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Invoke("byeSoundDelay", 3f);
                Open_controler = true;

            }
            if (stopBar.fillAmount == 0)
            {
                if (Close_Controler == false)
                {
                    L4_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L4_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L4_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L4_FirstStop_Bus_Child.SetActive(false);
                    L4_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Close_Controler = true;
            }

        }

        // Refill for level 4. The fuel gauge climbs 0.001 per call, so an empty gauge reaches 1
        // after about 1000 calls.
        if (col.gameObject.tag == "Level4_Refill")
        {
            Petrol_fill_image.fillAmount += 0.001f;
            // Runs on the call where the gauge reaches 1, and again on every later call while this
            // trigger still overlaps the bus and the gauge stays at 1.
            if (Petrol_fill_image.fillAmount == 1)
            {
                Petrol_fill_image.gameObject.SetActive(false);
                // Both calls receive either the bus or the refill trigger, and they run only once
                // the gauge is full.
                it.Fuel_filler(gameObject);
                it.Refill_Collider_False(col.gameObject);
            }
            // refill is cleared only in Start, so on the first refill call of the scene this block
            // sets it.timebar and switches UI_Hide off.
            if (refill == false)
            {
                it.timebar = true;
                UI_Hide.SetActive(false);
                refill = true;
            }
        }
        // Drop-off for level 4. It uses the second_ drop flags, fills the bar from the 0 the
        // pickup left and completes the level.
        if (col.gameObject.tag == "Level4_Drop")
        {
            stopTrigger = col.gameObject;
            if (second_Drop_Open_controler == false)
            {
                L4_Sit_Person.SetActive(false);
                Drop_Person_Hide.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                Drop_Person_Hide.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                second_Drop_Open_controler = true;
            }

            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (second_Drop_Close_Controler == false)
                {
                    Drop_Person_Hide.SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("DialogBoxDelay", 3f);
                }
                second_Drop_Close_Controler = true;
            }


        }

        // Pickup for level 5; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level5_Stop1")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;

            if (Open_controler == false)
            {
                L5_FirstStop_Bus_Child.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L5_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L5_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L5_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Invoke("byeSoundDelay", 3f);
                Open_controler = true;

            }
            if (stopBar.fillAmount == 0)
            {
                if (Close_Controler == false)
                {
                    L5_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L5_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L5_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L5_FirstStop_Bus_Child.SetActive(false);
                    L5_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Close_Controler = true;
            }

        }
        // Drop-off for level 5. It fills the bar but ends with Delay instead of DialogBoxDelay,
        // which lets the bus drive to the Parking trigger.
        if (col.gameObject.tag == "Level5_Drop")
        {
            stopTrigger = col.gameObject;
            if (second_Drop_Open_controler == false)
            {
                L5_Sit_Person.SetActive(false);
                Drop_Person_Hide.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                Drop_Person_Hide.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                second_Drop_Open_controler = true;
            }

            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (second_Drop_Close_Controler == false)
                {
                    Drop_Person_Hide.SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                second_Drop_Close_Controler = true;
            }
        }
        // Pickup for level 6. It follows the same steps as level 1, but schedules no goodbye
        // sound.
        if (col.gameObject.tag == "Level6_Stop1")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;
            if (Open_controler == false)
            {
                L6_FirstStop_Bus_Child.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L6_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L6_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L6_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Open_controler = true;
            }
            if (stopBar.fillAmount == 0)
            {
                if (Close_Controler == false)
                {
                    L6_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L6_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L6_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L6_FirstStop_Bus_Child.SetActive(false);
                    L6_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Close_Controler = true;
            }

        }

        // Refill for level 6; it follows the same steps as level 4's.
        if (col.gameObject.tag == "Level6_Refill")
        {
            Petrol_fill_image.fillAmount += 0.001f;
            if (Petrol_fill_image.fillAmount == 1)
            {
                Petrol_fill_image.gameObject.SetActive(false);
                it.Fuel_filler(gameObject);
                it.Refill_Collider_False(col.gameObject);
            }
            if (refill == false)
            {
                it.timebar = true;
                UI_Hide.SetActive(false);
                refill = true;
            }

        }
        // Drop-off for level 6; it completes the level.
        if (col.gameObject.tag == "Level6_Drop")
        {
            stopTrigger = col.gameObject;
            if (second_Drop_Open_controler == false)
            {
                L6_Sit_Person.SetActive(false);
                Drop_Person_Hide.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                Drop_Person_Hide.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                second_Drop_Open_controler = true;
            }

            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (second_Drop_Close_Controler == false)
                {
                    Drop_Person_Hide.SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("DialogBoxDelay", 3f);
                }
                second_Drop_Close_Controler = true;
            }
        }
        // Pickup for level 7. Like level 6's, it schedules no goodbye sound.
        if (col.gameObject.tag == "Level7_Stop1")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;
            if (Open_controler == false)
            {
                L7_FirstStop_Bus_Child.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L7_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L7_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L7_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Open_controler = true;

            }
            if (stopBar.fillAmount == 0)
            {
                if (Close_Controler == false)
                {
                    L7_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L7_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L7_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L7_FirstStop_Bus_Child.SetActive(false);
                    L7_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Close_Controler = true;
            }

        }


        // Drop-off for level 7; it completes the level.
        if (col.gameObject.tag == "Level7_Drop")
        {
            stopTrigger = col.gameObject;
            if (second_Drop_Open_controler == false)
            {
                L7_Sit_Person.SetActive(false);
                Drop_Person_Hide.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                Drop_Person_Hide.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                second_Drop_Open_controler = true;
            }

            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (second_Drop_Close_Controler == false)
                {
                    Drop_Person_Hide.SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("DialogBoxDelay", 3f);
                }
                second_Drop_Close_Controler = true;
            }


        }
        // Pickup for level 8; it follows the same steps as level 1.
        if (col.gameObject.tag == "Level8_Stop1")
        {
            stopTrigger = col.gameObject;
            stopBar.fillAmount -= 0.001f;
            if (Open_controler == false)
            {
                L8_FirstStop_Bus_Child.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                L8_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L8_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                L8_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Invoke("byeSoundDelay", 3f);
                Open_controler = true;

            }
            if (stopBar.fillAmount == 0)
            {
                if (Close_Controler == false)
                {
                    L8_FirstStop_Bus_Child.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L8_FirstStop_Bus_Child.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L8_FirstStop_Bus_Child.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", false);
                    L8_FirstStop_Bus_Child.SetActive(false);
                    L8_Sit_Person.SetActive(true);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                Close_Controler = true;
            }
        }


        // Drop-off for level 8. It ends with Delay, so the bus drives on to the refill and then to
        // the Level8_Park trigger.
        if (col.gameObject.tag == "Level8_Drop")
        {
            stopTrigger = col.gameObject;
            if (second_Drop_Open_controler == false)
            {
                L8_Sit_Person.SetActive(false);
                Drop_Person_Hide.SetActive(true);
                transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                transform.GetChild(0).gameObject.GetComponent<Animation>().Play("DoorAnim");
                Drop_Person_Hide.transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(1).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                Drop_Person_Hide.transform.GetChild(2).gameObject.GetComponent<Animator>().SetBool("ToWalk", true);
                second_Drop_Open_controler = true;
            }

            stopBar.fillAmount += 0.001f;
            if (stopBar.fillAmount == 1)
            {
                if (second_Drop_Close_Controler == false)
                {
                    Drop_Person_Hide.SetActive(false);
                    transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(busdoorsound);
                    transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Door_Close_Anim");
                    Invoke("Delay", 3f);
                }
                second_Drop_Close_Controler = true;
            }


        }

        // Refill for level 8; it follows the same steps as level 4's.
        if (col.gameObject.tag == "Level8_Refill")
        {
            Petrol_fill_image.fillAmount += 0.001f;
            if (Petrol_fill_image.fillAmount == 1)
            {
                Petrol_fill_image.gameObject.SetActive(false);
                it.Fuel_filler(gameObject);
                it.Refill_Collider_False(col.gameObject);
            }
            if (refill == false)
            {
                it.timebar = true;
                UI_Hide.SetActive(false);
                refill = true;
            }

        }

    }
    /// <summary>
    /// Plays Byesound once on child 2's AudioSource, so child 2 of the bus must carry one.
    /// </summary>
    void byeSoundDelay()
    {
        transform.GetChild(2).gameObject.GetComponent<AudioSource>().PlayOneShot(Byesound);
    }
    /// <summary>
    /// Completes the level by switching UI_Hide off and running LevelManage.onComplete. Nothing
    /// here restores the camera or unfreezes the bus.
    /// </summary>
    void DialogBoxDelay()
    {

        UI_Hide.SetActive(false);
        lms.onComplete();
    }
    /// <summary>
    /// Swaps the follow camera for Internal_camera for the length of a stop; Delay swaps them back.
    /// </summary>
    void Camera_Change()
    {
        rccCam.SetActive(false);
        Internal_camera.gameObject.SetActive(true);

    }
    /// <summary>
    /// Ends a stop. It disables the stored stop trigger, restores the follow camera and its audio,
    /// shows the UI and unfreezes the bus. stopTrigger must already be set, or this call fails.
    /// </summary>
    void Delay()
    {
        stopTrigger.SetActive(false);
        rccCam.SetActive(true);
        // For most stops this AudioSource is already on; only Level1_Stop1 turns it off.
        rccCam.GetComponent<AudioSource>().enabled = true;
        Internal_camera.gameObject.SetActive(false);
        UI_Hide.SetActive(false);
        GetComponent<Rigidbody>().isKinematic = false;
        
    }
    /// <summary>
    /// Leaving a trigger has no effect; stops end through Delay or DialogBoxDelay instead.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
    }
}
