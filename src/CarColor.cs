using UnityEngine;

public class CarColor : MonoBehaviour {
	public Color carColor;
	private Renderer carRenderer;

	// Use this for initialization
	void  Awake (){
		carRenderer = gameObject.GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void  Update (){
		// Reapplied every frame, so changes to carColor show at once.
		carRenderer.transform.GetComponent<Renderer>().materials[0].color = carColor;
	}
}
