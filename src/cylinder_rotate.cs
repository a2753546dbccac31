using UnityEngine;

public class cylinder_rotate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 70 degrees per second around local up, independent of frame rate.
        transform.Rotate(Vector3.up * 70 * Time.deltaTime);
    }
}
