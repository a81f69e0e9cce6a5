using UnityEngine;

public class showad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        // Priority is changed only after the interstitial call, once per scene start.
        ZallalinSDK.Instance().change_priority(1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
