// Stand-in for the Unity engine: transforms (no scale) and UI rect transforms.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting it keeps the local position and rotation.</summary>
        public Transform parent
        {
            get { return _parent; }
            // Unity's parent setter keeps the world position and rotation and recomputes the local
            // ones; this one keeps localPosition and localRotation, so the world pose moves with
            // the new parent.
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        /// <summary>Throws past the last child.</summary>
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 InverseTransformPoint(Vector3 position) { return Quaternion.Inverse(rotation) * (position - this.position); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        /// <summary>The four corners around the pivot: bottom-left first, then clockwise.</summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            float left = -pivot.x * sizeDelta.x, bottom = -pivot.y * sizeDelta.y;
            float right = left + sizeDelta.x, top = bottom + sizeDelta.y;
            fourCornersArray[0] = new Vector3(left, bottom, 0);
            fourCornersArray[1] = new Vector3(left, top, 0);
            fourCornersArray[2] = new Vector3(right, top, 0);
            fourCornersArray[3] = new Vector3(right, bottom, 0);
        }
    }
}
