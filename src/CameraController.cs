/*
 * Moves a free-flying camera every frame: the movement axes and Space or LeftShift translate it in
 * its own local space, and mouse motion turns it, with roll cleared after each turn.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    [SerializeField]
    private float speed;
    [SerializeField]
    private float xSensitivity;
    [SerializeField]
    private float ySensitivity;

    private void Update()
    {

        float x = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        float z = Input.GetAxis("Vertical") * speed * Time.deltaTime;
        float y = 0;
     
        if(Input.GetKey(KeyCode.Space))
            y += speed * Time.deltaTime;

        if(Input.GetKey(KeyCode.LeftShift))
            y -= speed * Time.deltaTime;

        transform.Translate(new Vector3(x, y, z));

        float rotationX = Input.GetAxis("Mouse X") * xSensitivity;
        float rotationY = -Input.GetAxis("Mouse Y") * ySensitivity;

        transform.Rotate(new Vector3(rotationY, rotationX, 0));
        var tempRot = transform.rotation;   
        // Local-space Rotate can build up a z tilt over repeated yaw and pitch; rebuilding from
        // only the x and y Euler angles with z at 0 keeps the horizon level.
        transform.rotation = Quaternion.Euler(new Vector3(tempRot.eulerAngles.x, tempRot.eulerAngles.y, 0));
    }
}
