using UnityEngine;
using Soomla.Store;

public class LockInApps : MonoBehaviour
{
    // Registered once, with the first menu: a bought remove-ads good turns the ads off.
    static LockInApps()
    {
        StoreEvents.OnItemPurchased += OnItemPurchased;
    }

    static void OnItemPurchased(string itemId)
    {
        if (itemId == Soomla.SoomlaTest.goods[0].ItemId)
        {
            PlayerPrefsX.SetBool("sms_unlock_remove_ads", true);
        }
    }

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
