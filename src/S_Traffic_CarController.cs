/*
 * Drives a wheel-collider car around a loop of child waypoints under a path transform, but only
 * while it is inside the traffic manager's shared sphere. FixedUpdate refreshes the in-radius flag
 * and then steers, drives and advances the waypoint. Update poses the wheel meshes and applies
 * brakes. Trigger contacts with tagged objects set the braking flag, collisions play an alarm, and
 * triggers play a horn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_Traffic_CarController : MonoBehaviour
{
    [Header("")]
    [Header("Wheel Colliders")]
    public WheelCollider FL_Wheel;            //Colliders
    public WheelCollider FR_Wheel;
    public WheelCollider BL_Wheel;
    public WheelCollider BR_Wheel;
    [Header("")]
    [Header("Wheel Transforms")]
    public Transform wheel_FL;                //Wheels
    public Transform wheel_FR;
    public Transform wheel_BL;
    public Transform wheel_BR;
    [Header("")]
    [Header("Car Setting")]
    public float maxSteerAngle = 45;          //Steer angle
    public float maxSpeed = 30;               //Max speed
    public float enginePower = 50;            //Engine torque
    public float maxBreakTorque = 150;
    [Header("")]
    [Header("Traffic Sensor Tag")]           //The craft sensor will detect the vehicle with the corresponding tag
    public List<string> SensorTags = new List<string>();
    public Transform path;                    //Traffic Waypoints
    public Transform startNode;               //Initial waypoint

    public AudioClip trafficHorn;
    public AudioClip hitAlarm;

    private float currSpeed;
    private int currentNode;
    public bool isBreaking;                   //Brake
    private bool isLight;
    private bool inRadius;                    //Effective

    private Rigidbody rig;
    private List<Transform> nodes;

    private Vector3 F_wheelPosition;
    private Vector3 B_wheelPosition;

    private Quaternion F_wheelRotation;
    private Quaternion B_wheelRotation;

    #region Start
    void OnEnable()
    {
        //规定当前行驶路径
        if (startNode != null && path != null && path.transform.childCount > 0)
        {
            // Skips the first four characters of the start node's name and parses the rest as an
            // index into nodes; a remainder that isn't an integer makes int.Parse throw.
            currentNode = int.Parse(startNode.gameObject.name.Substring(4));
        }
    }

    // Use this for initialization
    void Start()
    {
        rig = GetComponent<Rigidbody>();
        Transform[] pathTFs = path.GetComponentsInChildren<Transform>();
        nodes = new List<Transform>();
        for (int i = 0; i < pathTFs.Length; i++)
        {
            // GetComponentsInChildren includes the path itself, so it is dropped here and waypoint
            // indices start at its first descendant.
            if (pathTFs[i] != path.transform)
            {
                nodes.Add(pathTFs[i]);
            }
        }
    }
    #endregion
    #region Update
    void Update()
    {
        ApplyWheelRotation();
        ApplyBreak();
    }

    void FixedUpdate()
    {
        // Outside the sphere the car counts as inactive: it stops steering and advancing, and
        // ApplyBreak brakes it.
        if (Vector3.Distance(transform.position, S_TrafficManager.center) > S_TrafficManager.radius)
        {
            inRadius = false;
        }
        else
        {
            inRadius = true;
        }
        ApplySteer();
        Drive();
        CheckWaypointDistance();
    }
    #endregion

    //Turning
    private void ApplySteer()
    {
        if (isBreaking || inRadius == false) return;
        Vector3 relativeVector = transform.InverseTransformPoint(nodes[currentNode].position);
        // x over magnitude is the sine of the angle to the node. A node 45° to the right gives
        // about 0.707, which times 45 is a steer of about 31.8.
        float newSteer = (relativeVector.x / relativeVector.magnitude) * maxSteerAngle;
        FL_Wheel.steerAngle = newSteer;
        FR_Wheel.steerAngle = newSteer;
    }

    //Drive
    private void Drive()
    {
        // This is circumference times revolutions per minute, turned into km per hour. For
        // example, a radius of 0.4 at 100 rpm gives 2·π·0.4·100·60/1000 ≈ 15.1.
        currSpeed = 2 *  Mathf.PI * FL_Wheel.radius * FL_Wheel.rpm * 60 / 1000;//计算 km/h
        if (currSpeed < 2 && (isBreaking || inRadius == false))
        {
            // Freezes the body once it is nearly stopped and should be held, so it doesn't creep
            // or get pushed while parked.
            rig.isKinematic = true;
        }
        else
        {
            rig.isKinematic = false;
        }
        if (currSpeed < maxSpeed && !isBreaking && inRadius == true)
        {
            FL_Wheel.motorTorque = enginePower;
            FR_Wheel.motorTorque = enginePower;
        }
        else
        {
            FL_Wheel.motorTorque = 0;
            FR_Wheel.motorTorque = 0;
        }
    }

    //Waypoints to find
    private void CheckWaypointDistance()
    {
        if (isBreaking || inRadius == false) return;
        // A node counts as reached within 2 units. After the last node the car wraps to index 0,
        // so the path is driven as a loop.
        if (Vector3.Distance(transform.position, nodes[currentNode].position) < 2)
        {
            if (currentNode == nodes.Count - 1)
            {
                currentNode = 0;
            }
            else
            {
                currentNode++;
            }
        }
    }

    //Wheel rotation
    private void ApplyWheelRotation()
    {
        if (isBreaking || inRadius == false) return;
        // Only the left wheels' poses are read, and each is copied to both wheels on its axle.
        FL_Wheel.GetWorldPose(out F_wheelPosition, out F_wheelRotation);
        BL_Wheel.GetWorldPose(out B_wheelPosition, out B_wheelRotation);
        wheel_FL.rotation = F_wheelRotation;
        wheel_FR.rotation = F_wheelRotation;
        wheel_BL.rotation = B_wheelRotation;
        wheel_BR.rotation = B_wheelRotation;
    }

    //Brake
    private void ApplyBreak()
    {
        if (isBreaking == true || inRadius == false)
        {
            FL_Wheel.brakeTorque = maxBreakTorque;
            FR_Wheel.brakeTorque = maxBreakTorque;
        }
        else
        {
            FL_Wheel.brakeTorque = 0;
            FR_Wheel.brakeTorque = 0;
        }
    }

    //Lights on and off
    private IEnumerator HeadLights(GameObject obj)
    {
        obj.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        obj.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        obj.SetActive(false);
        yield return new WaitForSeconds(0.2f);

        obj.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        obj.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        obj.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        obj.SetActive(false);
        // The whole blink pattern plus the pause lasts 4.8 seconds before the alarm is allowed
        // again.
        yield return new WaitForSeconds(3f);

        // This is the only place isLight is cleared, so the hit alarm in OnCollisionEnter stays
        // muted until this coroutine finishes.
        isLight = false;
    }

    #region external triggers
    void OnCollisionEnter(Collision other)
    {
        // Tags are compared case-sensitively against SensorTags, but the "traffic" exclusion
        // ignores case.
        if (SensorTags.Contains(other.gameObject.tag) && other.gameObject.tag.ToLower() != "traffic" && isLight == false)
        {
            isLight = true;
            this.GetComponent<AudioSource>().PlayOneShot(hitAlarm);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (SensorTags.Contains(other.gameObject.tag) && other.gameObject.tag.ToLower() != "traffic")
        {
            this.GetComponent<AudioSource>().PlayOneShot(trafficHorn);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (SensorTags.Contains(other.gameObject.tag) == true)
        {
            // Braking is set while any tagged object stays in a trigger, including "traffic",
            // which the sound handlers exclude.
            isBreaking = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        // This clears braking on any trigger exit, whatever its tag, even if another tagged object
        // is still inside.
        isBreaking = false;
    }
    #endregion
}
