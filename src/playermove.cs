/*
 * Drives a Rigidbody player and returns it to a checkpoint when it falls. Touching objects named
 * step_1 to step_6 sets the respawn point. In any frame where the body is below y = -90, its
 * motion is cleared and it is moved there. The object named "player" uses w/s and "player2" uses
 * the up/down arrows. Both push along the line from player_camera to Target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class playermove : MonoBehaviour
{
    
    public GameObject Target;
    public GameObject player_camera;
    Rigidbody rb;
    public Vector3 respawn;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void OnCollisionEnter(Collision collision){
        // Until a step is touched, respawn keeps its inspector value.
        if (collision.gameObject.name == "step_1"){
            respawn = new Vector3(0f, -1.51f, 0);            
        }
        if (collision.gameObject.name == "step_2"){
            respawn = new Vector3(-9.55f, 10f, 25);            
        }
        if (collision.gameObject.name == "step_3"){
            respawn = new Vector3(-9.55f, 8f, 116);            
        }
        if (collision.gameObject.name == "step_4"){
            respawn = new Vector3(-9.55f, -3.5f, 374);            
        }

        if (collision.gameObject.name == "step_5"){
            respawn = new Vector3(7.6f, -10.6f, 459);            
        }

        if (collision.gameObject.name == "step_6"){
            respawn = new Vector3(7.6f, -10.6f, 608);            
        }
    }
        

    // Update is called once per frame
    void Update()
    {
        //respawn
        if (transform.position.y<-90){
            // Both velocities are cleared so the body does not carry its fall speed through the
            // teleport.
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
            transform.position = respawn;
        }
        
        // player movement
        if (name == "player"){
            if (Input.GetKey("w"))
            {
                // Forward follows the rotating camera. For example, a camera at (0,2,-5) and a
                // target at the origin give (0,-2,5), about (0,-0.37,0.93) normalized, so part of
                // the push points down.
                Vector3 direction = Target.transform.position - player_camera.transform.position;
                // Scaling by Time.deltaTime keeps the push per second roughly the same at any
                // frame rate.
                rb.AddForce(direction.normalized*300f*Time.deltaTime);
            }
            if (Input.GetKey("s"))
            {
                Vector3 direction = Target.transform.position - player_camera.transform.position;
                rb.AddForce(-direction.normalized*300f*Time.deltaTime);
            }
       }

        // player2 movement
       if (name == "player2"){
            if (Input.GetKey(KeyCode.UpArrow))
            {
                Vector3 direction = Target.transform.position - player_camera.transform.position;
                rb.AddForce(direction.normalized*300f*Time.deltaTime);
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                Vector3 direction = Target.transform.position - player_camera.transform.position;
                rb.AddForce(-direction.normalized*300f*Time.deltaTime);
            }
       }
    }
}
