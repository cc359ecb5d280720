using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component to place on a small arrow located at the center of the map.
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]


    public class MapArrow : MonoBehaviour
    {


    private RectTransform _arrowRect;
        /// <summary>
        /// RectTransform component of the map arrow.
        /// </summary>
        /// <value>RectTransform component.</value>
        public RectTransform ArrowRect
        {
            get
            {
                // Looked up once and cached. A missing RectTransform is logged but null is still
                // returned.
                if (_arrowRect == null)
                {
                    _arrowRect = GetComponent<RectTransform>();
                    if (_arrowRect == null)
                        Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
                }
                return _arrowRect;
            }
        }

        /// <summary>
        /// Rotates the arrow according to the given rotation.
        /// </summary>
        /// <param name="quat">Quaternion which define the new direction of the arrow.</param>
        public void rotate(Quaternion quat)
        {
            // Sets the world rotation, so any rotation of a parent is overridden rather than added
            // to.
            ArrowRect.rotation = quat;
        }
    }
