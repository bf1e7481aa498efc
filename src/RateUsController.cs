/*
 * Answers the rate-us dialog: Yes saves the time under RatingDate and opens the store page, No
 * opens a feedback email with an escaped subject, and Later only closes the dialog. Each answer
 * plays ClickSfx first.
 */
using UnityEngine;

public class RateUsController : MonoBehaviour
{
    public GameObject RateUsDialouge;

    //rateUs yes click
    public void RateUsYes()
    {
        Click();
        RateUsDialouge.SetActive(false);
        PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.monster.truck.parking");
    }

    public void RateUsNo()
    {
        Click();
        RateUsDialouge.SetActive(false);
        string email = "support@examplegames.example";
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL("");
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    
    string MyEscapeURL(string url)
    {
        // The '+' that EscapeURL produces becomes %20, so spaces survive in the mailto link.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void RateUsLater()
    {
        Click();
        RateUsDialouge.SetActive(false);
    }

    void Click()
    {
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }
}
