// Stand-in for the AdMob interstitial ads: its object stays across scene loads, and showAd logs
// that an interstitial was shown.
using UnityEngine;

public class admobScript : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    public void showAd()
    {
        Debug.Log("admob: interstitial shown");
    }
}
