/*
 * Turns the object to follow the mouse, with smoothing. Mouse movement adds to a raw target angle
 * for each axis. Update then eases the current angles toward those targets, limits them, and
 * applies them on top of the rotation saved in Start. The axes field is not read by any code here,
 * so both axes always rotate.
 */
using UnityEngine;

public class MouseLookNew : MonoBehaviour
{
    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }

    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 1F;
    public float sensitivityY = 1F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -360F;
    public float maximumY = 360F;
    public float rotationX = 0F;
    public float rotationY = 0F;
    float smrotationX = 0F;
    float smrotationY = 0F;

    Quaternion originalRotation;

    public float Damping = 1.0f;

    void Start()
    {
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = false;
        // The starting rotation is stored once so each frame's yaw and pitch replace the last
        // frame's instead of adding to it.
        originalRotation = transform.localRotation;

    }

    void Update()
    {
        smrotationX += Input.GetAxis("Mouse X") * sensitivityX;
        smrotationY += Input.GetAxis("Mouse Y") * sensitivityY;

        // With Damping 1 at 60 fps, t is about 0.0167, so each frame closes roughly 1.7% of the
        // remaining gap. LerpAngle limits t to 0..1, so a high Damping or a long frame snaps
        // straight to the target.
        rotationX = Mathf.LerpAngle(rotationX, smrotationX, Damping * Time.deltaTime);
        rotationY = Mathf.LerpAngle(rotationY, smrotationY, Damping * Time.deltaTime);

        rotationX = ClampAngle(rotationX, minimumX, maximumX);
        rotationY = ClampAngle(rotationY, minimumY, maximumY);

        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, Vector3.left);

        // Yaw is applied about world-up in the original frame, and pitch about the already-yawed
        // left axis.
        transform.localRotation = originalRotation * xQuaternion * yQuaternion;
    }

    /// <summary>
    /// Adds or removes 360 once, then clamps. For example, 370 becomes 10 and -400 becomes -40,
    /// each within ±360. An angle beyond ±720 is shifted only once before the clamp.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
