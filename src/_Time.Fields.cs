/*
 * Declares a public scale, plus private per-object position and rotation arrays with an index.
 */
using UnityEngine;

public partial class _Time : MonoBehaviour {
    public int Scale;
    GameObject[] Objects;
    Vector3[,] Positions;
    Quaternion[,] Rotations;
    int Index;
}
