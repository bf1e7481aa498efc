using UnityEngine;

public class MovingCarsCollider : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	/// <summary>
	/// OnTriggerStay runs every physics step, so this logs repeatedly while a Car or Human stays
	/// inside.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.tag == "Car" || other.tag == "Human") 
		{
			Debug.Log ("Yedssssssss");
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Car" || other.tag == "Human") 
		{
		}
	}
}
