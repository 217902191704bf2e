using UnityEngine;

/// <summary>
/// A car's driving component, on the car's root; SmoothFollow enables it for the chosen car only.
/// </summary>
public class Car : MonoBehaviour {
}
