/*
 * Each frame this camera finds the object tagged "tar" and takes distance, height and side from
 * the preset stored in the "cam" preference. It eases a yaw angle and a height toward the target.
 * It moves its own position toward a fixed world offset from the target. Start sets the preset to
 * 0 and maps the "Vehicle" preference into vehicleIndex.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class followhorse : MonoBehaviour
{
    public Transform target;

    public GameObject[] targetsArray;

    public float distance;

    public float height;

    public float heightDamping = 2f;

    public float rotationDamping = 3f;

    public int index;

    private int vehicleIndex;

    private int count = -1;

    /// <summary>
    /// Degrees added to the target's yaw to get the wanted camera yaw; the cam presets overwrite
    /// it.
    /// </summary>
    public float side;

    public virtual void Start()
    {
        target = GameObject.FindGameObjectWithTag("tar").transform;

        // The preset is reset to 0 on every start, so Update begins with distance 15, height 16
        // and side -180.
        PlayerPrefs.SetInt("cam", 0);

        // Vehicle values 1 to 3 map to vehicleIndex 0 to 2; any other value leaves vehicleIndex at
        // its default of 0.
        if (PlayerPrefs.GetInt("Vehicle") == 1) vehicleIndex = 0;
        else if (PlayerPrefs.GetInt("Vehicle") == 2) vehicleIndex = 1;
        else if (PlayerPrefs.GetInt("Vehicle") == 3) vehicleIndex = 2;
    }

    public virtual void Update()
    {
        target = GameObject.FindGameObjectWithTag("tar").transform;
        float wantedRotationAngle = target.eulerAngles.y + side;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        {
            if (PlayerPrefs.GetInt("cam") == 0)
            {
                distance = 15;
                height = 16;
                side = -180;
                wantedHeight = target.position.y + height;
            }
            if (PlayerPrefs.GetInt("cam") == 1)
            {
                distance = 22;
                height = 22;
                side = -90;
                wantedHeight = target.position.y + height;
            }
            if (PlayerPrefs.GetInt("cam") == 2)
            {
                distance = 22;
                height = 22;
                side = 90;
                wantedHeight = target.position.y + height;
            }
            // Preset 3 sets no side, so it keeps whatever side an earlier preset left.
            if (PlayerPrefs.GetInt("cam") == 3)
            {
                distance = 12;
                height = 4;
                wantedHeight = target.position.y + height;
            }
            if (PlayerPrefs.GetInt("cam") == 4)
            {
                distance = 20;
                height = 20;
                side = 0;
                wantedHeight = target.position.y + height;
            }

            if (!target) return;

            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Using t = Time.deltaTime, at 60 fps the camera closes about 1.7% of the gap each
            // frame. The goal is 20 units along negative world z from the target, whatever
            // distance and height are set to.
            transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(0, 0, -20), Time.deltaTime);
            // Once the camera is within 3 units of the target on x, any index above 1 goes back to
            // 0.
            if (!(Mathf.Abs(transform.position.x - target.transform.position.x) >= 3)) { if (index > 1) index = 0; }

        }
    }
}
