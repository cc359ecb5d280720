// Stand-in for the car-controller package's mobile buttons: it keeps the chosen control scheme.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
    public int controllerType;

    public void ChangeController(int index)
    {
        controllerType = index;
    }
}
