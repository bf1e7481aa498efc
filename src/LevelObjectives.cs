/*
 * Counts objectives reported through Killed and calls GameController.OnComplete once the count
 * reaches the current level's target from levelObjectives.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelObjectives : MonoBehaviour
{
    public List<int> levelObjectives;

    int objectiveCompleted;
    int totalObjectives;
    bool isGameCompleted;


    void Start()
    {
        objectiveCompleted = 0;
        totalObjectives = levelObjectives[Game_Manager.Instance.currentLevel - 1];
    }

    void Update()
    {
        // isGameCompleted makes that call happen only once; a target of 0 completes on the first
        // frame.
        if (objectiveCompleted >= totalObjectives && isGameCompleted == false)
        {
            isGameCompleted = true;

            FindObjectOfType<GameController>().OnComplete();
        }
    }

    public void Killed()
    {
        objectiveCompleted++;
    }
}
