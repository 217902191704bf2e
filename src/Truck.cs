using UnityEngine;

/// <summary>
/// A truck's driving component, on child 0 of each truck; SmoothFollow enables it for the chosen truck only.
/// </summary>
public class Truck : MonoBehaviour {
}
