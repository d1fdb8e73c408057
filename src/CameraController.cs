/*
 * Mouse-look for a first-person view: vertical mouse motion pitches this object, while horizontal
 * motion turns the player body about the world up axis.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float mouseSensitivity = 100f;
    public Transform playerBody;
    public float headBobMagnitude = 0.1f;
    public float bobSpeed;
    public float bobHeight;
    public Camera camera;
    private float xRotation = 0f;

    // Start is called before the first frame update
    private void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    private void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        xRotation -= mouseY;
        // Clamping the pitch to -90..90 keeps the view from flipping over the top or the bottom.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);
       
        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        playerBody.Rotate(Vector3.up * mouseX);            
        }
}
