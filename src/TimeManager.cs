/*
 * Counts the current level's limit from levelTime down to zero, mirrors it on timeBar, and calls
 * GameController.OnFail once when it runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    public List<int> levelTime;
    public float currentTime;
    public Slider timeBar;
    public bool isGameover;
    
    // Use this for initialization
    void Start()
    {
        currentTime = levelTime[Game_Manager.Instance.currentLevel - 1];
        timeBar.maxValue = currentTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentTime > 0)
        {
            // Scaled delta time stops the countdown while the time scale is 0, as it is on the
            // pause and info screens.
            currentTime -= Time.deltaTime;

            timeBar.value = currentTime;
        }
        else
        {
            if (isGameover == false)
            {
                timeBar.value = 0;
                isGameover = true;
                Debug.Log("Gameover");
                FindObjectOfType<GameController>().OnFail();
            }

        }

    }
}
