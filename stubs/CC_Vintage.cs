// Stand-in for CC_Vintage, a camera image effect: rendering is not rebuilt, so it is a behaviour
// with no body that can be enabled.
using UnityEngine;

public class CC_Vintage : MonoBehaviour
{
}
