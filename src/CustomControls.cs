/*
 * Cycles the vehicle's mobile control scheme through RCC_MobileButtons controllers, showing and
 * hiding the matching on-screen buttons each time ChangeControl runs. Start must run first,
 * because it finds the RCC_MobileButtons instance and selects controller 0.
 */
using UnityEngine;

public class CustomControls : MonoBehaviour
{
    public GameObject SteeringButton;
    public GameObject LeftRightButton;
    public GameObject MobileTiltButton;
    public GameObject SteeringWheel;
    public GameObject LeftMove;
    public GameObject RightMove;

    RCC_MobileButtons rcc;
    /// <summary>
    /// Holds the controller number selected last, starting at 0.
    /// </summary>
    int index;
    void Start()
    {
        rcc = FindObjectOfType<RCC_MobileButtons>();
        index = 0;

        rcc.ChangeController(index);
    }
    void Update()
    {

    }
    public void ChangeControl()
    {
        if (index < 0 || index > 2)
            index = 0;
        
        // Applies the old index and then increments it, so a press from 2 yields 3.
        rcc.ChangeController(index++);
        if (index == 0)
        {
            SteeringButton.SetActive(false);
            LeftRightButton.SetActive(true);
            MobileTiltButton.SetActive(false);
            rcc.ChangeController(index);
        }
        if (index == 1)
        {
            SteeringButton.SetActive(true);
            LeftRightButton.SetActive(false);
            MobileTiltButton.SetActive(false);
            rcc.ChangeController(index);
        }

        if (index == 2)
        {
            SteeringButton.SetActive(false);
            LeftRightButton.SetActive(true);
            MobileTiltButton.SetActive(false);
            rcc.ChangeController(index);
        }

        // With 3 reached, the index wraps to 0, so successive presses select 1, 2, 0, 1 and so on.
        if (index == 3)
        {
            index = 0;
            LeftMove.SetActive(true);
            RightMove.SetActive(true);
            LeftRightButton.SetActive(false);
            MobileTiltButton.SetActive(true);
            rcc.ChangeController(index);
            print(index);
        }
    }
}
