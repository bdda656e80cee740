using UnityEngine;


public class gyroObject : MonoBehaviour
{
    Quaternion cache;
    // Start is called before the first frame update
    void Start()
    {
        // attitude is only updated while the gyro is enabled.
        Input.gyro.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateGyroData();
        transform.localRotation = cache;
    }

    void UpdateGyroData()
    {
        // Swaps y and z and negates the vector part. This converts the device's right-handed
        // attitude into Unity's left-handed frame, with w kept as it is.
        Quaternion q = Input.gyro.attitude;
        cache.x = -q.x;
        cache.y = -q.z;
        cache.z = -q.y;
        cache.w = q.w;
    }
}
