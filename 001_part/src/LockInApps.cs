using UnityEngine;
using Soomla.Store;

public class LockInApps : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Runs only on first launch: 3 levels start unlocked and the remove-ads flag starts off.
        if (!PlayerPrefsX.GetBool("isFirstTime", false))
        {
            PlayerPrefs.SetInt("Unlocks", 3);
            PlayerPrefsX.SetBool("isFirstTime", true);
            PlayerPrefsX.SetBool("sms_unlock_remove_ads", false);
        }
    }

   
}
