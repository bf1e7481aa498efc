/*
 * Shows the current level's info panel 0.35 seconds after the scene starts, with time frozen and
 * audio paused until hideInfo runs. The HUD hidden in Awake is revealed only by the first
 * hideInfo, so later openings of the panel leave it visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InfoManager : MonoBehaviour
{
    public GameObject InfoBg;
    public List<GameObject> infos;
    public GameObject MiniMapCircle;
    public GameObject RCCCanvas;
    public GameObject BtnPause;
    public GameObject BtnInfo;
    public GameObject HealthBar;
    public GameObject TimeBar;
    bool isFirstTime = true;

    public void Awake()
    {
        MiniMapCircle.GetComponent<Canvas>().enabled = false;
        RCCCanvas.GetComponent<Canvas>().enabled = false;
        BtnPause.SetActive(false);
        BtnInfo.SetActive(false);
        HealthBar.SetActive(false);
        TimeBar.SetActive(false);
    }
	IEnumerator Start()
    {

		// The wait runs in scaled time, which still advances here because showInfo is what stops
		// it.
		yield return new WaitForSeconds (0.35f);
        showInfo();
    }

    public void showInfo()
    {
        PlayClick();
        InfoBg.SetActive(true);
        // infos is indexed from 0, so level 1 shows infos[0].
        infos[Game_Manager.Instance.currentLevel - 1].SetActive(true);
        StopBg(); 

        AudioListener.pause = true;
        Time.timeScale = 0;
    }

    public void hideInfo()
    {
        if (isFirstTime == true)
        {
            MiniMapCircle.GetComponent<Canvas>().enabled = true;
            RCCCanvas.GetComponent<Canvas>().enabled = true;
            BtnPause.SetActive(true);
            BtnInfo.SetActive(true);
            HealthBar.SetActive(true);
            TimeBar.SetActive(true);
            isFirstTime = false;
        }
        
        PlayClick();
        InfoBg.SetActive(false);
        PlayBg();

        infos[Game_Manager.Instance.currentLevel - 1].SetActive(false);
        AudioListener.pause = false;
        // Restores normal speed and audio; GameController's pause and info methods also write
        // these globals, so the last caller wins.
        Time.timeScale = 1;
    }
    public void PlayBg()
    {
        GameObject.Find("Bg").GetComponent<AudioSource>().Play();
    }
    public void StopBg()
    {
        GameObject.Find("Bg").GetComponent<AudioSource>().Stop();
    }

    public void PlayClick()
    {
        GameObject.Find("ClickSfx").GetComponent<AudioSource>().Play();
    }
}
