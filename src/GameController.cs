/*
 * Runs a gameplay scene: it activates the current level's objects, aligns the camera and minimap
 * with the player car, and handles pause, resume, replay, next level, main menu, completion and
 * failure. Menus are paired with changes to Time.timeScale and AudioListener.pause. OnComplete and
 * OnFail are called from outside; they lock the car's controls, play a sound, show a menu and
 * maybe an ad, then freeze time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    //timer script
    private float currentTime = 18f;
    public GameObject PauseMenu;
    public GameObject WinMenu;
    public GameObject WinMenu1;
    public GameObject FailedMenu;
    public List<GameObject> Levels;
    public bool gameFinished;

    public Text Timer;
    private bool enableTimerSound = true;
    public bool timerPause;

    public GameObject RCCCam;
    public GameObject RCCCar;
    private int min;

    private bool isPause;

    WheelCollider[] wheels;
    public GameObject AudioCar;

    private bool rotateCam;
    public List<GameObject> infoList;
    public GameObject infoBack;

    public void RotateCam()
    {
        Click();
    }

    void Awake()
    {
        // Time scale and audio pause persist across scene loads, and Pause, Complete, Fail and
        // showInfo can leave them stopped, so each scene start restarts both.
        Time.timeScale = 1;
        AudioListener.pause = false;
        gameFinished = false;
        timerPause = false;
        ActivateLevel();

        // The minimap follows the player car; the scene must hold a car and a camera controller or
        // these lookups throw.
        FindObjectOfType<bl_MiniMap>().m_Target = FindObjectOfType<RCCCarControllerV2>().gameObject;
        RCCCam = FindObjectOfType<RCCCarCamera>().gameObject;
        RCCCar = FindObjectOfType<RCCCarControllerV2>().gameObject;
       
        // The camera snaps onto the car now, and again in SetCam 0.3 seconds after Start.
        RCCCam.transform.position = RCCCar.transform.position;
        RCCCam.transform.rotation = RCCCar.transform.rotation;
    }

    void Start()
    {
        StartCoroutine(SetCam());
    }

	IEnumerator SetCam()
	{
		yield return new WaitForSeconds (0.3f);
		RCCCam.transform.position = RCCCar.transform.position;
		RCCCam.transform.rotation = RCCCar.transform.rotation;
	}

    public void ActivateLevel()
    {
        // currentLevel is 1-based: level 3 activates Levels[2], and a level past the end of the
        // list activates nothing.
        int i = Game_Manager.Instance.currentLevel - 1;
        if (i < Levels.Count)
        {
            Levels[i].SetActive(true);
        }
    }

    public int getTime()
	{
		return Mathf.RoundToInt(currentTime);
	}

    void Update()
    {
        if (rotateCam)
        {
        }
    }

    //pause button
    public void BtnPause()
    {
        StartCoroutine(Pause());
    }

    IEnumerator Pause()
    {
        Click();
        StopBg();
        // The 0.25-second wait must come before the time scale drops to 0, because WaitForSeconds
        // counts scaled time and would never finish afterwards.
        yield return new WaitForSeconds(0.25f);
        AudioListener.pause = true;
        PauseMenu.SetActive(true);
        Time.timeScale = 0;
        isPause = true;
        
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.ShowAd(2);
        }
    }

    public void BtnResume()
    {
        AudioListener.pause = false;
        PlayBg();
        Click();
        Time.timeScale = 1;
        isPause = false;
        PauseMenu.SetActive(false);
    }

    public void BtnMain()
    {
        AudioListener.pause = false;
        Click();
        Time.timeScale = 1;
        StartCoroutine(Main2());
    }

    IEnumerator Main2()
    {
        yield return new WaitForSeconds(0.15f);
        // Scene index 1 is the scene MainMenuBtns also opens with its play button.
        Application.LoadLevel(1);
    }

    public void BtnNext()
    {
        AudioListener.pause = false;
        Click();
        Time.timeScale = 1;
        StartCoroutine(Next());
    }

    IEnumerator Next()
    {
        Debug.Log("Next");
        yield return new WaitForSeconds(0.15f);
        // Finishing the last of the Levels returns to scene 1 instead of advancing.
        if (Game_Manager.Instance.currentLevel < Levels.Count)
        {
            Game_Manager.Instance.currentLevel += 1;
            // Reloading the same scene makes Awake activate the next entry of Levels for the
            // raised currentLevel.
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            Application.LoadLevel(1);
        }
    }

    public void BtnReplay()
    {
        AudioListener.pause = false;
        Click();
        Time.timeScale = 1;
        StartCoroutine(Replay());
    }

    IEnumerator Replay()
    {
        yield return new WaitForSeconds(0.15f);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnComplete()
    {
        timerPause = true;
        StopPlaneSfx();
        StartCoroutine(Complete());
        CancelInvoke("TimerSound");
    }

    IEnumerator Complete()
    {
        Vector3 pos = FindObjectOfType<RCCCarControllerV2>().transform.position;
        Vector3 newPos = new Vector3(pos.x, pos.y + 2.7f, pos.z);

        FindObjectOfType<RCCCarControllerV2>().canControl = false;
        StopBg();
        PlayLvlCom();

        yield return new WaitForSeconds(2.5f);

        gameFinished = true;

        // Levels 1 to 5 show WinMenu and raise the saved Unlocks count to the next level, never
        // lowering it: finishing level 2 with Unlocks at 4 leaves 4, while Unlocks at 2 becomes 3.
        // Level 6 and above show WinMenu1 and unlock nothing.
        if (Game_Manager.Instance.currentLevel < 6)
        {
            WinMenu.SetActive(true);
            if (PlayerPrefs.GetInt("Unlocks") < Game_Manager.Instance.currentLevel + 1)
            {
                PlayerPrefs.SetInt("Unlocks", Game_Manager.Instance.currentLevel + 1);
            }
        }
        else
        {
            WinMenu1.SetActive(true);
        }
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.ShowAd(4);
        }
        yield return new WaitForSeconds(1.5f);

        // The menu and ad get 1.5 seconds of running time before everything freezes.
        Time.timeScale = 0;
    }

    public void OnFail()
    {
        timerPause = true;
        CancelInvoke("TimerSound");
        StartCoroutine(Fail());
    }

    public void StopPlaneSfx()
    {
        AudioCar = FindObjectOfType<RCCCarControllerV2>().gameObject;
        // Only a child named exactly All Audio Sources is switched off; a car without one is left
        // as is.
        if (AudioCar.transform.FindChild("All Audio Sources") != null)
        {
            AudioCar.transform.FindChild("All Audio Sources").gameObject.SetActive(false);
        }
    }
    void Rotate()
    {
        GameObject.Find("COM").transform.Rotate(0, 0.5f, 0);
    }

    IEnumerator Fail()
    {
        // Control is cut at once, but the failure menu waits 5 seconds, and the audio child is
        // disabled only then.
        FindObjectOfType<RCCCarControllerV2>().canControl = false;
        CancelInvoke("TimerSound");

        yield return new WaitForSeconds(5f);
        StopPlaneSfx();
        StopBg();
        PlayFail();
        FailedMenu.SetActive(true);
        if (!PlayerPrefsX.GetBool("sms_unlock_remove_ads", false))
        {
            ConsoliAds.Instance.ShowAd(3);
        }
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0;

    }

    public void BtnInfoOK()
    {
        Time.timeScale = 1;
        PlayBg();
        infoBack.SetActive(false);
        // Both info methods index infoList by currentLevel - 1, the same way Levels is indexed.
        infoList[Game_Manager.Instance.currentLevel - 1].SetActive(false);
    }

    public void showInfo()
    {
        Click();
        StopBg();
        Time.timeScale = 0;
        infoBack.SetActive(true);
        infoList[Game_Manager.Instance.currentLevel - 1].SetActive(true);
    }

    public void Click()
    {
        // Each sound helper looks its object up by name on every call, so the scene needs objects
        // named ClickSfx, Bg, LvlComSfx and LvlFailSfx, each with an AudioSource.
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }

    public void PlayBg()
    {
        GameObject.Find("Bg").GetComponent<AudioSource>().Play();
    }
    public void StopBg() 
    {
        GameObject.Find("Bg").GetComponent<AudioSource>().Stop();
    }
    public void PlayLvlCom()
    {
        GameObject.Find("LvlComSfx").GetComponent<AudioSource>().Play();
    }
    public void PlayFail()
    {
        GameObject.Find("LvlFailSfx").GetComponent<AudioSource>().Play();
    }
}
