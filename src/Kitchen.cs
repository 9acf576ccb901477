using UnityEngine;

/// <summary>
/// Scene controller of the kitchen; the fridge reads DoorOpen to know whether its door is open.
/// </summary>
public class Kitchen : MonoBehaviour
{
    public static Kitchen Instance;
    public GameObject DoorOpen;

    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
