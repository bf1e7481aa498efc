/*
 * Reveals the Bars one by one as a loading animation: the first after 0.5 seconds and each next
 * one 0.25 seconds later. None are hidden again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingBar : MonoBehaviour
{

    public List<GameObject> Bars;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(PlayBars());
    }

    IEnumerator PlayBars()
    {
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < Bars.Count; i++)
        {
            Bars[i].SetActive(true);
            yield return new WaitForSeconds(0.25f);
        }
    }
}
