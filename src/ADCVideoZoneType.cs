/*
 * Three video zone kinds, with None as 0, Interstitial as 1 and V4VC as 2.
 */
using UnityEngine;

public enum ADCVideoZoneType
{
    None = 0,
    
    Interstitial = 1,
    
    V4VC = 2
};
