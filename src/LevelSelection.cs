/*
 * Runs the level selection screen. Buttons up to the saved Unlocks count (default 1) are enabled,
 * and the chosen level's button is tinted pressedColor with its info image shown. Next stores the
 * choice in Game_Manager and loads the gameplay scene behind a loading screen. Level buttons are
 * found by names equal to their level numbers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Threading;

public class LevelSelection : MonoBehaviour
{
    //text
    public List<GameObject> InfoImages;
    public List<GameObject> Locks;
    public List<GameObject> LvlBtns;


    int currLvl;
    int unlocks; //unlocked levels

    int preLvl;

    public GameObject loading;
    AsyncOperation loader;
    AsyncOperation loader2;

    Thread t;
    public Color normalColor;
    public Color pressedColor;

    public void Start()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        currLvl = 1;
        preLvl = 1;
        // Level 1 starts selected, so its button, named "1", takes pressedColor and is skipped by
        // the colour loop below.
        GameObject.Find("1").GetComponent<Image>().color = pressedColor;
        EnableInfo();
        unlocks = PlayerPrefs.GetInt("Unlocks", 1);
        for (int i = 1; i < unlocks; i++)
        {
            LvlBtns[i].GetComponent<Image>().color = normalColor;
        }
        // With unlocks 3, LvlBtns[1] and [2] (levels 2 and 3) get enabled and Locks[0] and [1]
        // hidden, the same buttons the colour loop above recolours.
        for (int i = 2; i <= unlocks; i++)
        {
            LvlBtns[i - 1].GetComponent<Button>().enabled = true;
            Locks[i - 2].SetActive(false);
        }
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.ShowBanner();
            ConsoliAds.Instance.ShowAd(1);
        }
        t = new Thread(new ThreadStart(Threa));
        t.Start();
    }

    void Threa()
	{
	}

    	void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel(1);
			}
	}


    void EnableInfo()
    {
        // Only InfoImages[currLvl - 1] stays active; for example, currLvl 2 shows index 1 and
        // hides the rest.
        for (int i = 0; i < InfoImages.Count; i++)
        {
            if (i == currLvl - 1)
            {
                InfoImages[i].SetActive(true);
            }
            else
            {
                InfoImages[i].SetActive(false);
            }
        }
    }

    public void Level(int lvl)
    {
        // Taps on levels above unlocks are ignored without a click sound.
        if (lvl <= unlocks)
        {
            Click();
            currLvl = lvl;
            if (preLvl == 1)
            {
                GameObject.Find("1").GetComponent<Image>().color = normalColor;
                GameObject.Find(currLvl.ToString()).GetComponent<Image>().color = pressedColor;

            }
            else
            {
                // The old button returns to normalColor before the new one gets pressedColor, so
                // picking the already selected level leaves it pressed.
                GameObject.Find(preLvl.ToString()).GetComponent<Image>().color = normalColor;
                GameObject.Find(currLvl.ToString()).GetComponent<Image>().color = pressedColor;
            }
            preLvl = currLvl;
            EnableInfo();
        }
    }

    public void Next()
    {
        GameObject.Find("StartMissionClick").GetComponent<AudioSource>().Play();
        if (currLvl <= unlocks)
        {
            loading.SetActive(true);
            Game_Manager.Instance.currentLevel = currLvl;

            StartCoroutine(PlayAfterLoadAnimation());

        }
    }

    IEnumerator PlayAfterLoadAnimation()
    {
        loader = Application.LoadLevelAsync(2);
        // Scene 2 loads in the background but does not switch in until this flag is set back to
        // true.
        loader.allowSceneActivation = false;

        // The wait is 7 seconds of scaled time, so the loading screen stays for at least that long
        // even if loading finishes first.
        yield return new WaitForSeconds (7f);

        loader.allowSceneActivation = true;
    }

    public void Back()
	{
		Click ();
		t.Abort ();
        Application.LoadLevel(0);
    }

    void Click()
    {
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }
}
