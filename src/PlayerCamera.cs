/*
 * Once play starts, the camera eases toward cameraPos each physics step. For the first second
 * speed is 10, and because Lerp clamps that to 1, the camera snaps straight onto the target.
 */
using UnityEngine;
using System.Collections;

public class PlayerCamera : MonoBehaviour 
{
	public bool follow;
	public float speed;
	public Transform cameraPos;
	float speed2;

	void Start()
	{
		EventManager.GamePlay += GamePlay;
	}

	void OnDestroy()
	{
		EventManager.GamePlay -= GamePlay;
	}

	void GamePlay()
	{
		follow = true;
		StartCoroutine(Snap());
	}

	void FixedUpdate () 
	{
		if(follow)
		{
			transform.position = Vector3.Lerp(transform.position,cameraPos.transform.position,speed);
		}
	}

	IEnumerator Snap()
	{
		speed2 = speed;
		speed = 10;
		yield return new WaitForSeconds(1);
		speed = speed2;
	}
}
