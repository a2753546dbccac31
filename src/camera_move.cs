/*
 * Keeps a camera at a fixed world offset from Target while turning it about the world vertical
 * axis, with a/d for the object named "look at" and the left/right arrows for "look at2". Turning
 * changes only where the camera faces, never where it sits.
 */
using UnityEngine;

public class camera_move : MonoBehaviour
{
    public GameObject Target;
    public Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        // The offset is taken once, so the camera always keeps the distance it had from Target in
        // the scene at start.
        offset = transform.position - Target.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //player camera
        if (name == "look at"){
            if (Input.GetKey("a"))
            {
                transform.Rotate(0, -2, 0, Space.World);
            }
            if (Input.GetKey("d"))
            {
                transform.Rotate(0, 2, 0, Space.World);
            }
            transform.position = Target.transform.position + offset;
        }

        //player2 camera
        if (name == "look at2"){
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                transform.Rotate(0, -2, 0, Space.World);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                transform.Rotate(0, 2, 0, Space.World);
            }

            transform.position = Target.transform.position + offset;
        }


    }
}
