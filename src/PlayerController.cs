/*
 * Moves the player through a CharacterController using the horizontal and vertical input axes
 * relative to its facing, and plays footstep sounds by distance travelled. Touching an object
 * tagged Pills destroys it and counts it. Collecting four pills, or touching an object tagged
 * Monster, quits the application.
 */
using UnityEngine;

//attaches to player object
//Pick up pills, movement, sounds
public class PlayerController : MonoBehaviour
{
    #region Public
    public float speed = 3f;
    public int pillCount;
    public CharacterController controller;
    float fstep = 0f;
    #endregion

    #region Private
    #endregion

    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.deltaTime);
        // Adds roughly the distance moved this frame, so a footstep plays about every 1.5 units
        // walked.
        fstep = fstep + Time.deltaTime * controller.velocity.magnitude;
        if (fstep > 1.5)
        {
            FindObjectOfType<AudioController>().Play("footstep");
            fstep = 0f;
        }
        
        if (pillCount >= 4)
        {
            Debug.Log("You won");
            Application.Quit();
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Pills")
        {
            Debug.Log("Collected");
            Destroy(col.gameObject);
            FindObjectOfType<AudioController>().Play("pickup");
            pillCount++;
        }
        if(col.tag == "Monster")
        {
            Debug.Log("Exiting");
            Application.Quit();
        }
    }
}
