/*
 * Shares this object's position and the inspector radius through static fields that traffic cars
 * read, and draws that sphere in the Scene view.
 */
using UnityEngine;

[ExecuteInEditMode]
public class S_TrafficManager : MonoBehaviour
{
    [SerializeField]
    private float traffic_Radius = 100;        //Valid radius
    public static float radius = 100;
    public static Vector3 center = new Vector3();    //middle

    #region Start Update
    void Start()
    {
        center = this.transform.position;
        // The radius is copied only here, so later inspector edits don't reach the static value
        // until Start runs again.
        radius = traffic_Radius;
    }

    void Update () {
        center = this.transform.position;
    }
    #endregion

    #region Draw
    void OnSceneGUI()
    {
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(center, traffic_Radius);
        Gizmos.color = new Color(0,40,0,0.07f);
        Gizmos.DrawSphere(center,traffic_Radius);
    }
    #endregion
}
