// Stand-in for the vehicle-physics asset, which can't be had here: the car controller and the
// camera manager with only the fields that the scripts set and read. Nothing drives or films.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float engineTorque;
    public float maxspeed;
    public bool canControl;
    public bool mobileController;

    public Transform FrontLeftWheelTransform;
    public Transform FrontRightWheelTransform;
    public Transform RearLeftWheelTransform;
    public Transform RearRightWheelTransform;

    public Transform FLWheelTransform0;
    public Transform FRWheelTransform0;
    public Transform RLWheelTransform0;
    public Transform RRWheelTransform0;
    public Transform FLWheelTransform1;
    public Transform FRWheelTransform1;
    public Transform RLWheelTransform1;
    public Transform RRWheelTransform1;
    public Transform FLWheelTransform2;
    public Transform FRWheelTransform2;
    public Transform RLWheelTransform2;
    public Transform RRWheelTransform2;
}

public class RCCCamManager : MonoBehaviour
{
    public bool camerachange;
    public int cameraChangeCount;
    public GameObject target;
}
