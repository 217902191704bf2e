using UnityEngine;

/// <summary>
/// A truck's engine sound, beside its Truck component; SmoothFollow turns it on with the chosen truck.
/// </summary>
public class SoundController1 : MonoBehaviour {
}
