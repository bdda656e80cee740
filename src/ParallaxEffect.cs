/*
 * Shifts a layer opposite to device tilt, as read from the gravity vector, scaled by layerDistance
 * so layers with different distances move by different amounts. Start records the resting center
 * and a baseline gravity reading, and Update offsets the layer from those each frame.
 */
using UnityEngine;

[System.Serializable]
public class ParallaxEffect : MonoBehaviour
{
    public int centerX;
    public int centerY;
    public float layerDistance;
    /// <summary>
    /// Static, so each instance's Start overwrites the same baseline, and the last layer to start
    /// sets it for all of them.
    /// </summary>
    public static float baseGyroPoint_x;
    public static float baseGyroPoint_y;
    public static float magnificationOfLargerSide;
    public static float magnificationOfSmallerSide;

    public virtual void Start()
    {
        Input.gyro.enabled = true;

        centerX = (int)(transform.position.x + Camera.main.transform.position.x);
        centerY = (int)(transform.position.y + Camera.main.transform.position.y);

        baseGyroPoint_x = Input.gyro.gravity.x;
        baseGyroPoint_y = Input.gyro.gravity.y;

        // The vertical gain makes a tilt to gravity.y 0 or -1 move exactly layerDistance. With a
        // base of -0.8, the upper side gets 1.25 and the lower side gets 5.
        magnificationOfLargerSide = Mathf.Abs(1 / (0 - baseGyroPoint_y));
        magnificationOfSmallerSide = Mathf.Abs(1 / (-1 - baseGyroPoint_y));
    }

    public virtual void Update()
    {
        if (Input.gyro.gravity.y < 0)
        {
            if (Input.gyro.gravity.y >= baseGyroPoint_y)
            {
                transform.position = new Vector3(centerX - ((Input.gyro.gravity.x - baseGyroPoint_x) * layerDistance), centerY - ((Input.gyro.gravity.y - baseGyroPoint_y) * layerDistance) * magnificationOfLargerSide, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(centerX - ((Input.gyro.gravity.x - baseGyroPoint_x) * layerDistance), centerY - ((Input.gyro.gravity.y - baseGyroPoint_y) * layerDistance) * magnificationOfSmallerSide, transform.position.z);
            }
        }
    }
}
