/*
 * On level 1 only, shows each tut object in turn after 3 seconds, each for 2 seconds with a
 * 1-second gap. The timing uses scaled time, so pauses stall it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutManager : MonoBehaviour
{
    public List<GameObject> tut;

    // Use this for initialization
    void Start()
    {
        if (Game_Manager.Instance.currentLevel == 1)
        {
            StartCoroutine(Tutorials());
        }
    }

    IEnumerator Tutorials()
    {
        yield return new WaitForSeconds(3f);
        foreach (GameObject t in tut)
        {
            t.SetActive(true);
            yield return new WaitForSeconds(2f);
            t.SetActive(false);
            yield return new WaitForSeconds(1f);
        }

    }

}
