/*
 * Empty MonoBehaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class raceeee : MonoBehaviour {
	
	
	void Start () {
	}
	
	
	void Update () {
	}
}
