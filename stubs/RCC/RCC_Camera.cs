// Stand-in for the car-controller package's follow camera: it stands behind and above the car.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
    public float TPSDistance = 6f;
    public float TPSHeight = 2f;

    void LateUpdate()
    {
        if (!playerCar)
            return;
        transform.rotation = playerCar.rotation;
        transform.position = playerCar.position - playerCar.forward * TPSDistance + Vector3.up * TPSHeight;
    }
}
