/*
 * Places the player car at the position and rotation of the scene object named "Level" + current
 * level + "Pos", for example Level3Pos for level 3.
 */
using UnityEngine;

public class SpawnPointManager : MonoBehaviour
{

	// Use this for initialization
    private GameObject playerCar;
	void Start()
    {
        playerCar = FindObjectOfType<RCCCarControllerV2>().gameObject;
        playerCar.transform.position = GameObject.Find("Level" + Game_Manager.Instance.currentLevel + "Pos").transform.position;

        playerCar.transform.rotation = GameObject.Find("Level" + Game_Manager.Instance.currentLevel + "Pos").transform.rotation;
	}
}
