/*
 * Declares public float settings and a mode flag, plus private object, angles and saved rotation.
 */
using UnityEngine;

public partial class _Camera : MonoBehaviour
{
    public float sensX, sensY, maxY, minY_third, maxY_third;
    public bool thirdpersonmode;
    GameObject PlayerObject;
    float rotX, rotY;
    Quaternion oldRotation;
}
