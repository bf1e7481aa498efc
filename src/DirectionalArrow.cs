/*
 * Turns this object toward the lookAt target every frame while one is set. The target is set
 * directly or, after 0.1 seconds in AssignDirection, to the scene's SAICSmartAICar object.
 */
using UnityEngine;
using System.Collections;

public class DirectionalArrow : MonoBehaviour
{
	public GameObject lookAt;
	GameObject g;
	public void SetArrowLookAtLocation(GameObject lookAt)
	{
		this.lookAt = lookAt;
	}

	void Start ()
	{
		g = new GameObject ();
	}

	IEnumerator AssignDirection()
	{
		yield return new WaitForSeconds (0.1f);
		if (FindObjectOfType<SAICSmartAICar>().gameObject != null)
		{
			SetArrowLookAtLocation (FindObjectOfType<SAICSmartAICar>().gameObject);
		}
			
	}

	void Update ()
	{
	if (lookAt != null)
		{
			this.gameObject.transform.LookAt (lookAt.transform);	
		}
	}
		
	}
