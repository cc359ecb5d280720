using UnityEngine;

[AddComponentMenu("ValvoLor Games/Realistic Car Controller/Camera/Auto Camera Config")]
public class RCC_CameraConfig : MonoBehaviour {

	/// <summary>
	/// Automatic.
	/// </summary>
	public bool automatic = true;

	/// <summary>
	/// The distance of camera from vehicle.
	/// </summary>
	public float distance = 10f;

	/// <summary>
	/// Height of camera from vehicle.
	/// </summary>
	public float height = 5f;

	private Bounds combinedBounds;

	/// <summary>
	/// Initializes all stuff.
	/// </summary>
	void Awake() {

		if (automatic) {

			// Resets rotation.
			Quaternion currentRotation = transform.rotation;
			transform.rotation = Quaternion.identity;

			// Setting default height.
			if (height < 1f)
				height = 1f;

			// Restores rotation.
			transform.rotation = currentRotation;

		}

	}

	/// <summary>
	/// Applies all settings to "RCC_Camera" in the scene.
	/// </summary>
	public void SetCameraSettings() {

		RCC_Camera currentCamera = FindObjectOfType<RCC_Camera>();

		// With no camera in the scene, nothing is applied.
		if (!currentCamera)
			return;

		currentCamera.TPSDistance = distance;
		currentCamera.TPSHeight = height;

	}

	/// <summary>
	/// Calculates the bounds of the vehicle.
	/// </summary>
	public static float MaxBoundsExtent(Transform obj) {

		Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
		// Starts as a zero-size box at the world origin, so the origin always ends up inside the
		// result. With no renderers the method returns 0.
		Bounds combinedBounds = new Bounds();

		foreach (Renderer renderer in renderers)
			combinedBounds.Encapsulate(renderer.bounds);

		// Largest half-size across the axes: a 4 x 2 x 1 box gives 2.
		return Mathf.Max(combinedBounds.extents.x, combinedBounds.extents.y, combinedBounds.extents.z);

	}

}
