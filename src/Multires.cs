/*
 * Stretches this sprite horizontally and moves it along x so a layout made for an 800 by 480
 * screen keeps its spacing at other aspect ratios; only x changes, while y and z keep their
 * values.
 */
using UnityEngine;



public class Multires : MonoBehaviour
{
	float designWidth;
	float designHeight;
	SpriteRenderer render;


	void Start()
	{
		designWidth = 800f;
		designHeight = 480f;

		//Screen Dimensions
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		//Lock to Landscape
		Screen.orientation = ScreenOrientation.Landscape;

		render = gameObject.GetComponent<SpriteRenderer>();
		float scaleX = this.transform.localScale.x;

		// Scale with 800:480
		float newScaleX = scaleX * designHeight / designWidth * screenWidth / screenHeight;

		this.transform.localScale = new Vector3(newScaleX, this.transform.localScale.y , this.transform.localScale.z);

		// Position x gets the same factor as scale. For example, a 1600 by 900 screen gives
		// 480/800 × 1600/900 ≈ 1.067, so x = 3 becomes about 3.2.
		float newX = this.transform.localPosition.x * designHeight / designWidth * screenWidth / screenHeight;
		this.transform.localPosition = new Vector3(newX, this.transform.localPosition.y , this.transform.localPosition.z);
	}

}
