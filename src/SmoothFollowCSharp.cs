/*
 * Camera controller that turns on one of four cars chosen by the PlayerPrefs value "Vehicle" and,
 * in each late frame, places the camera at a fixed height behind that car's follow point.
 * PlayerPrefs carries the shared state: "cam" picks the height, and "carcol" switches between
 * normal following and a crash mode where the camera creeps forward. In crash mode, a "mode" of 0
 * loads the game-over scene after one second. Any other mode moves the active car ahead of the
 * camera and sets "carcol" back to 0.
 */
using System.Collections;
using UnityEngine;
public class SmoothFollowCSharp : MonoBehaviour
{
    public Transform target;
    public float distance = 6.0f;
    public float height = 1.5f;
    public float heightDamping = 2.0f;
    public float rotationDamping;
    /// <summary>
    /// Forward offset used in crash mode. It reads 0, 1, 2 on the first three crash frames, and
    /// each following frame resets it to 0.
    /// </summary>
    private float dist;
    public GameObject tempObj, car1, car2, car3, car4;
    public GameObject[] followpoints;

    // Use this for initialization
    [AddComponentMenu("Camera-Control/Smooth Follow")]

    void Start()
    {
        // This forces height 22 in LateUpdate unless another script later sets "cam" to 0.
        PlayerPrefs.SetInt("cam", 1);

        // Only values 1 to 4 pick a car. Any other value leaves target as it was assigned in the
        // inspector, and no car's active state changes.
        if (PlayerPrefs.GetInt("Vehicle") == 1)
        {
            car1.SetActive(true);
            target = followpoints[0].transform;
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Vehicle") == 2)
        {
            car2.SetActive(true);
            target = followpoints[1].transform;
            car1.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Vehicle") == 3)
        {
            car3.SetActive(true);
            target = followpoints[2].transform;
            car2.SetActive(false);
            car1.SetActive(false);
            car4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Vehicle") == 4)
        {
            car4.SetActive(true);
            target = followpoints[3].transform;
            car3.SetActive(false);
            car2.SetActive(false);
            car1.SetActive(false);
        }
    }

    void LateUpdate()
    {
        // Height is overwritten every frame, so the inspector value matters only when "cam" is
        // neither 0 nor 1.
        if (PlayerPrefs.GetInt("cam") == 0)
        { height = 29; }
        if (PlayerPrefs.GetInt("cam") == 1)
        {
            height = 22;
        }

        if (PlayerPrefs.GetInt("carcol") == 0)
        {
            // Only z tracks the target, and x keeps the camera's own value. For example, a target
            // z of 50 with distance 6 gives a camera z of 44.
            transform.position = new Vector3(transform.position.x, height, target.position.z - distance);
            dist = 0;
        }
        if (PlayerPrefs.GetInt("carcol") == 1)
        {

            transform.position = new Vector3(transform.position.x, height, target.position.z + dist);
            dist = dist + 1;
            if (PlayerPrefs.GetInt("mode") == 0)
            {
                StartCoroutine("gameoverg");
            }
            else if (PlayerPrefs.GetInt("mode") != 0)
            {
                // This triggers once the camera is less than 15 units behind the tagged car. With
                // the car at z 100, a camera z of 86 qualifies.
                if (transform.position.z > GameObject.FindGameObjectWithTag("car").transform.position.z - 15)
                {
                    if (PlayerPrefs.GetInt("Vehicle") == 1)
                    {
                        // The car is moved 20 units ahead of the camera. Setting "carcol" to 0
                        // restores following on the next frame and resets dist.
                        car1.transform.position = new Vector3(102.5889f, car1.transform.position.y, transform.position.z + 20);
                        PlayerPrefs.SetInt("carcol", 0);
                    }
                    else if (PlayerPrefs.GetInt("Vehicle") == 2)
                    {
                        car2.transform.position = new Vector3(102.5889f, car2.transform.position.y, transform.position.z + 20);
                        PlayerPrefs.SetInt("carcol", 0);
                    }
                    else if (PlayerPrefs.GetInt("Vehicle") == 3)
                    {
                        car3.transform.position = new Vector3(102.5889f, car3.transform.position.y, transform.position.z + 20);
                        PlayerPrefs.SetInt("carcol", 0);
                    }
                    else if (PlayerPrefs.GetInt("Vehicle") == 4)
                    {
                        car4.transform.position = new Vector3(102.5889f, car4.transform.position.y, transform.position.z + 20);
                        car4.transform.rotation = new Quaternion(0, 0, 0, 2f);
                        PlayerPrefs.SetInt("carcol", 0);

                    }
                }
            }
        }

       
    }
    IEnumerator gameoverg()
    {
        // The crash result is recorded and the scene changes only after this one-second delay.
        yield return new WaitForSeconds(1f);
        PlayerPrefs.SetString("GameOver", "Crash");
        Application.LoadLevel("Game Over");
        
        StopCoroutine("gameoverg");
    }
}
