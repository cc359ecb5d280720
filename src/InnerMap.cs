using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component to place on a panel which size is the real minimap size.
/// </summary>
[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{

    private RectTransform _innerMapRect;
    /// <summary>
    /// RectTransform component of the inner map.
    /// </summary>
    /// <value>RectTransform component.</value>
    public RectTransform InnerMapRect
    {
        get
        {
            // Cached after the first lookup, and fetched again if the cached reference is null.
            if (_innerMapRect == null)
                _innerMapRect = GetComponent<RectTransform>();
            return _innerMapRect;
        }
    }

    /// <summary>
    /// Computes the smallest radius of the map circle.
    /// </summary>
    public float getMapRadius()
    {
        Vector3[] v = new Vector3[4];
        // Local corners are centred on the pivot. Corner 0 is bottom-left, so its absolute x and y
        // are the half width and half height when the pivot is centred.
        InnerMapRect.GetLocalCorners(v);
        float rad;

        // In the case of an elliptic panel, the smallest heigh and width are used.
        if (Mathf.Abs(v[0].x) < Mathf.Abs(v[0].y))
            rad = Mathf.Abs(v[0].x);
        else
            rad = Mathf.Abs(v[0].y);

        return rad;
    }
}
