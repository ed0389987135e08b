// Stand-in for the car-camera asset's camera script: lerp only finds it and reads its transform.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
}
