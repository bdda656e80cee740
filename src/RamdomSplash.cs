using UnityEngine;

public class RamdomSplash : MonoBehaviour
{
    public GameObject[] objects;
    // Start is called before the first frame update
    void Start()
    {
        // The upper bound is exclusive, so the index is 0 to Length-1. An empty array throws.
        int i = Random.Range(0, objects.Length);
        Debug.Log(i);

        // Only the chosen entry is activated, so the others should start inactive.
        objects[i].gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
