using UnityEngine;

/// <summary>
/// Holds no state, and both of its methods are empty.
/// </summary>
public class SensorStream : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
