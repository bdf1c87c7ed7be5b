/*
 * Turns mouse movement into a look rotation that is composed on top of the player's yaw, captured
 * at start and at each view switch. In first person the player object itself is rotated. In third
 * person the camera is rotated and placed behind and above the player. Pressing C toggles between
 * the two modes and re-runs the switch setup.
 */
using UnityEngine;

public partial class _Camera : MonoBehaviour
{
    public _Camera ()
    {
        sensX = 10.0f;
        sensY = 10.0f;
        maxY = 89.0f;
        minY_third = -75.0f;
        maxY_third = 45.0f;
    }
    void Start ()
    {
        PlayerObject = GameObject.FindGameObjectWithTag ("Player");
        // The player must be found first, because the setup reads its yaw.
        ViewChangeOnceActions ();
    }
    void ViewChangeOnceActions ()
    {
        if (thirdpersonmode) {
            rotX = 0.0f;
            rotY = 0.0f;
            // Accumulated mouse angles are cleared so the third-person view starts from the
            // player's current facing.
            oldRotation.eulerAngles = new Vector3 (0.0f, PlayerObject.transform.eulerAngles.y);
        } else {
            oldRotation.eulerAngles = new Vector3 (0.0f, PlayerObject.transform.eulerAngles.y);
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localEulerAngles = Vector3.zero;
        }
    }
    void Update ()
    {
        rotX += Input.GetAxis ("Mouse X") * sensX;
        // The modulo keeps yaw inside one turn, for example 370 becomes 10.
        rotX %= 360;
        rotX = Mathf.Clamp (rotX, -360.0f, 360.0f);
        float minY = -maxY;
        rotY += Input.GetAxis ("Mouse Y") * sensY;
        rotY %= 360;
        if (Input.GetKeyUp (KeyCode.C)) {
            thirdpersonmode = !thirdpersonmode;
            ViewChangeOnceActions ();
        }
        Quaternion qX = Quaternion.AngleAxis (rotX, Vector3.up);
        if (thirdpersonmode) {
            // Third-person pitch stays between -75 and 45 degrees, while first person allows -89
            // to 89.
            rotY = Mathf.Clamp (rotY, minY_third, maxY_third);
            Quaternion qY = Quaternion.AngleAxis (rotY, Vector3.left);
            Quaternion finalQuaternion = oldRotation * qX * qY;
            gameObject.transform.rotation = finalQuaternion;
            // The offset of 2 up and 3 back is rotated with the view, so the camera orbits the
            // player.
            Vector3 finalPosition = finalQuaternion * new Vector3 (0, 2.0f, -3.0f) + PlayerObject.transform.localPosition;
            gameObject.transform.position = finalPosition;
        } else {
            rotY = Mathf.Clamp (rotY, minY, maxY);
            Quaternion qY = Quaternion.AngleAxis (rotY, Vector3.left);
            Quaternion finalQuaternion = oldRotation * qX * qY;
            PlayerObject.transform.localRotation = finalQuaternion;
        }
    }
}
