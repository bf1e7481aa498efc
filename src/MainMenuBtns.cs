/*
 * Handles the main menu: starting play, store and rating links, the rate-us, exit and help
 * dialogs, and buying the remove-ads item. Most buttons play the ClickSfx sound first. Ads depend
 * on the saved remove-ads flag, which Update rechecks every frame so the banner disappears once a
 * purchase sets it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
public class MainMenuBtns : MonoBehaviour
{
    public GameObject RateUsDialouge;
    public GameObject ExitDialouge;
    public GameObject HelpDialouge;
	public bool quit;


	public void Start()
	{
        // Resets time scale and audio pause, which a paused game scene can leave stopped.
        Time.timeScale = 1;
        AudioListener.pause = false;

        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.ShowBanner();
            ConsoliAds.Instance.ShowAd(0);
        }
	}
	
	public void Update()
	{
		if (PlayerPrefsX.GetBool ("sms_unlock_remove_ads", false)) 
		{
			ConsoliAds.Instance.HideBanner();
		}

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			ShowExit ();
		}
	}

    public void PlayBtn()
    {
        Click();
       StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        yield return new WaitForSeconds(0.3f);
        // Scene index 1 is also where GameController's main menu button leads.
        Application.LoadLevel(1);
    }

    public void MoreFun()
    {
        Click();
        PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }

    public void RateUs()
    {
        Click();
        RateUsDialouge.SetActive(true);
    }

    //rateUs yes click
    public void RateUsYes()
    {
        Click();
        RateUsDialouge.SetActive(false);
        PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.monster.truck.racing");
    }

    public void RateUsNo()
    {
        Click();
        RateUsDialouge.SetActive(false);
       

        string email = ConsoliAds.Instance.supportEmail;
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into '+', which is not a space in a mailto link, so each '+'
        // becomes %20: "two words" gives "two%20words". A typed '+' was already encoded as %2B and
        // is left untouched.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void RateUsLater()
    {
        Click();
        RateUsDialouge.SetActive(false);
    }

    public void ShowExit()
    {
        ExitDialouge.SetActive(true);
    }

    public void ExitYes()
    {
        Click();
        Application.Quit();       
    }

    public void ExitNo()
    {
        Click();
        ExitDialouge.SetActive(false);
    }

    public void Help()
    {
        Click();
        HelpDialouge.SetActive(true);
        // The banner hides while help is open and CrossHelp shows it again, in both cases only
        // when ads are not removed.
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.HideBanner();
        }
    }

    public void Remove_Ads()
    {
        Debug.Log("Remove Ads");
        Click();
        // Buys the first store good; LockInApps' purchase handler sets the remove-ads flag when
        // that item is bought.
        StoreInventory.BuyItem(Soomla.SoomlaTest.goods[0].ItemId);
    }

    void Click()
    {
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }

    public void CrossHelp()
    {
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.ShowBanner();
        }
    }

	public void GoForHunt()
	{
		Click ();
        StartCoroutine(Play());
	}

	public void FreeGlide()
	{
        
	}

}
