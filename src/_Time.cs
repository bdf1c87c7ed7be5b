/*
 * Records the pose of every "Time"-tagged object each physics step into a ring of 1000 slots.
 * Holding R freezes time and steps backward through the slots, and releasing Space resumes time.
 */
using UnityEngine;

public partial class _Time : MonoBehaviour {

    public _Time ()
    {
        Scale = 1000;
    }

    void Start ()
    {
        Objects = GameObject.FindGameObjectsWithTag ("Time");
        Positions = new Vector3[Objects.Length, Scale];
        Rotations = new Quaternion[Objects.Length, Scale];
    }

    void Update ()
    {

        if (Input.GetKey (KeyCode.R))
        {
            Time.timeScale = 0.0f;
            Index--;
            // The Index guard skips restoring once Index drops below zero, and the check after the
            // loop then resets it to 0.
            for (int i = 0; Index >= 0 && i < Objects.Length; i++)
            {
                // With timeScale at 0, deltaTime is 0, so Lerp returns the stored pose exactly.
                Objects[i].transform.position = Vector3.Lerp (Positions [i, Index], Objects [i].transform.position, Time.deltaTime);
                Objects[i].transform.rotation = Quaternion.Lerp (Rotations [i, Index], Objects[i].transform.rotation, Time.deltaTime);
            }
            // Stops rewinding at slot 0.
            if (Index <= 0) {
                Index = 0;
            }
        }
        if (Input.GetKeyUp (KeyCode.Space)) {
            Time.timeScale = 1.0f;
        }
    }
    void FixedUpdate ()
    {
        for (int i = 0; i < Objects.Length; i++) 
        {
            Positions [i, Index] = Objects [i].transform.position;
            Rotations [i, Index] = Objects [i].transform.rotation;
        }
        // The index wraps, so after slot 999 recording overwrites slot 0.
        Index = (Index + 1) % Scale;
    }

}
