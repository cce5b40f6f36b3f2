/*
 * A car flag: tests see it set on leaving the garage, cleared on entering.
 */
using UnityEngine;

public class evacuation : MonoBehaviour
{
    public bool evac;
}
