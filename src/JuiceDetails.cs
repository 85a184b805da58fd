/*
 * A component whose single public flag marks whether its juice is ready.
 */
using UnityEngine;

public class JuiceDetails : MonoBehaviour
{
    public bool isItemReady;
}
