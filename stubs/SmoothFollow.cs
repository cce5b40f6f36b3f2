// Stand-in for the camera-follow script, which can't be had here: only the field that menugarage
// sets. Nothing follows.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public float rotationDamping;
}
