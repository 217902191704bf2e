using UnityEngine;



/// <summary>
/// Stretches this sprite horizontally to match the screen aspect.
/// </summary>
public class Multires : MonoBehaviour
{
	float x;
	float y;
	SpriteRenderer render;


	void Start()
	{
		x = 800f;
		y = 480f;

		//Screen Dimensions
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		//Lock to Landscape
		Screen.orientation = ScreenOrientation.Landscape;

		render = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().GetComponent<Renderer>();
		Vector3 widthHeight = Camera.main.WorldToScreenPoint(render.transform.localScale);
		float scaleX = this.transform.localScale.x;
		float scaleY = this.transform.localScale.y;

		// Scale with 800:480
		float newScaleX = scaleX * 480f / 800f * screenWidth / screenHeight;
		float newScaleY = scaleY * 800f / 480f * screenWidth / screenHeight; 

		// The factor is 480/800 times the aspect: 1 at 800x480, about 1.067 at 1280x720. Only x
		// scale and x position change.
		this.transform.localScale = new Vector3(newScaleX, this.transform.localScale.y , this.transform.localScale.z);

		float newX = this.transform.localPosition.x * 480f / 800f * screenWidth / screenHeight;
		this.transform.localPosition = new Vector3(newX, this.transform.localPosition.y , this.transform.localPosition.z);
	}

}
