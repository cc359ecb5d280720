// Stand-in for the Unity engine: physics, camera, animation and audio components. There is no
// physics engine, renderer or sound output: the host says which colliders touch, and what would be
// seen or heard is printed one line each.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    /// <summary>Nothing turns the wheel: rpm stays as set.</summary>
    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque, rpm;
        public float radius = 0.5f;

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    /// <summary>bounds is localBounds moved to the object's position.</summary>
    public class Renderer : Component
    {
        public Bounds localBounds;
        public Bounds bounds { get { return new Bounds(transform.position + localBounds.center, localBounds.size); } }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled && go.activeInHierarchy && go.tag == "MainCamera") return cam;
                }
                return null;
            }
        }
    }

    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            Engine.Print("animation: " + animation + " on " + name);
            return true;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    /// <summary>A disabled source, or one on an inactive object, plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled && gameObject.activeInHierarchy) Engine.Print("sound: " + (clip == null ? "none" : clip.name) + " on " + name);
        }
    }

    /// <summary>A named blank placeholder.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = Color.white;

        /// <summary>Clamped to 0..1, so steps land exactly on 0 and 1.</summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
