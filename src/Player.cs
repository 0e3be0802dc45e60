/*
 * Drives the flying character. Update reads input to push the rigidbody up, sideways and forward,
 * and picks an animation state. FixedUpdate turns that state into a crossfade, eases the camera's
 * field of view and adds score and distance at the current speed. Game-play and game-over events
 * switch movement on and off, and the static p lets SuperBoost and Hit reach the instance. A super
 * boost is timed by superBoostReset, which counts down once per physics step.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour 
{
	public bool canMove;
	public bool boost;
	public bool canBoost;
	public float moveSpeed;
	public float forwardMoveSpeed;
	public float boostSpeed;
	public float fovSpeed;
	public float boostValue;
	public float scoreValue;
	public float superBoostTime;
	public float superBoostSpeed;
	public float animationSmooth;
	float newFov;
	float superBoostReset;
	public GameObject mainCam;
	public GameObject playerMesh;
	Vector3 startPos;

	public int animationState;

	/// <summary>
	/// Start sets this, so the static SuperBoost and Hit need Start to have run first.
	/// </summary>
	public static Player p;

	void Start()
	{
		canMove = false;
		newFov = 58f;
		boost = false;
		p = this;

		EventManager.GamePlay += GamePlay;
		EventManager.GameOver += GameOver;
		
		startPos = transform.position;

		// Higher layers take precedence over the flying clips on layer 0, so hit plays over them
		// and die plays over everything.
		playerMesh.animation["hit"].layer = 1;
		playerMesh.animation["die"].layer = 2;
	}

	void OnDestroy()
	{
		EventManager.GamePlay -= GamePlay;
		EventManager.GameOver -= GameOver;
	}

	void GamePlay()
	{
		canMove = true;
		canBoost = true;
		transform.position = startPos;
		rigidbody.velocity = new Vector3(0,0,0);
	}

	void GameOver()
	{
		canMove = false;

	}

	void FixedUpdate () 
	{
		if(superBoostReset > 0)
		{
			superBoostReset -- ;
		}

		// This runs once when the countdown reaches zero and ends the super boost; the -10 marker
		// stops it from running again. It also runs on the first step, since the field starts at
		// 0. With superBoostTime 50, a super boost lasts 50 physics steps.
		if(superBoostReset == 0)
		{
			canBoost = true;
			boost = false;
			superBoostReset = -10;
			newFov = 58;
		}

		// Lerp with the fixed fraction fovSpeed closes that share of the remaining gap to 58 or 65
		// on each step.
		mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, newFov, fovSpeed);

		if(canMove)
		{


			if(boost == true)
			{

				if(superBoostReset > 0)
				{
					ScoreManager.score += scoreValue * superBoostSpeed * Time.deltaTime;
					ScoreManager.distance += (superBoostSpeed / 10) * Time.deltaTime;
					// The spawn rate factor is forward speed divided by current speed, for example
					// 20 / 40 = 0.5 while boosting at 40.
					SettingsManager.spawnRateChange = forwardMoveSpeed / superBoostSpeed;
				}
				else
				{
					if(ScoreManager.gameMode != 1)
					{
						ScoreManager.power -= boostValue * Time.deltaTime;
					}

					ScoreManager.score += scoreValue * boostSpeed * Time.deltaTime;
					ScoreManager.distance += (boostSpeed / 10) * Time.deltaTime;
					SettingsManager.spawnRateChange = forwardMoveSpeed / boostSpeed;
				}
			}
			else
			{
				// With scoreValue 1 and forwardMoveSpeed 20, score grows by 20 and distance by 2
				// per second.
				ScoreManager.score += scoreValue * forwardMoveSpeed * Time.deltaTime;
				ScoreManager.distance += (forwardMoveSpeed / 10) * Time.deltaTime;
				SettingsManager.spawnRateChange = 1;
			}
		}

		switch(animationState)
		{
		case 1:
			playerMesh.animation.CrossFade("fly",animationSmooth);
			break;
			
		case 2:
			playerMesh.animation.CrossFade("boost",animationSmooth);
			break;

		case 3:
			playerMesh.animation.CrossFade("fly_left",animationSmooth);
			break;

		case 4:
			playerMesh.animation.CrossFade("fly_right",animationSmooth);
			break;

		case 5:
			playerMesh.animation.CrossFade("fly_left_boost",animationSmooth);
			break;
			
		case 6:
			playerMesh.animation.CrossFade("fly_right_boost",animationSmooth);
			break;

		case 7:
			playerMesh.animation.CrossFade("die",0.2f);
			break;


		}

	}

	void Update()
	{
		if(canMove == true && SettingsManager.paused == false)
		{
			if(Input.GetAxis("Vertical") != 0)
			{
				rigidbody.AddForce(Vector3.up * Input.GetAxis("Vertical") * moveSpeed * 100 * Time.deltaTime);
			}

			if(Input.GetAxis("Horizontal") != 0)
			{
				rigidbody.AddForce(Vector3.right * Input.GetAxis("Horizontal") * moveSpeed * 100 * Time.deltaTime);

				if(Input.GetAxis("Horizontal") > 0)
				{
					animationState = 4;
				}

				if(Input.GetAxis("Horizontal") < 0)
				{
					animationState = 3;
				}
			}
			else
			{
				// With no horizontal input the state returns to plain flying; the boost block
				// below overrides these states.
				animationState = 1;
			}

			if(Input.GetButtonDown("boost"))
			{
				// Boosting needs at least 10 power to start and, outside a super boost, ends once power
				// falls below 10.
				if(ScoreManager.power >= 10)
				{
					if(canBoost == true)
					{
						boost = true;
						newFov = 65;
					}
				}
			}

			if(Input.GetButtonUp("boost"))
			{
				// During a super boost canBoost is false, so releasing the button does not end it.
				if(canBoost == true)
				{
					boost = false;
					newFov = 58;
				}
			}

			if(ScoreManager.power < 10 && canBoost == true)
			{
				boost = false;
				newFov = 58;
			}

			if(boost)
			{
				animationState = 2;

				if(Input.GetAxis("Horizontal") > 0)
				{
					animationState = 6;
				}
				
				if(Input.GetAxis("Horizontal") < 0)
				{
					animationState = 5;
				}

				if(superBoostReset > 0)
				{
					rigidbody.AddForce(Vector3.forward * superBoostSpeed * 100 * Time.deltaTime);
				}
				else
				{
					rigidbody.AddForce(Vector3.forward * boostSpeed * 100 * Time.deltaTime);
				}
			}
			else
			{
				rigidbody.AddForce(Vector3.forward * forwardMoveSpeed * 100 * Time.deltaTime);
			}
		}

	}

	public void DieT()
	{
		StartCoroutine(Die());
	}

	public static void SuperBoost()
	{
		p.canBoost = false;
		p.boost = true;
		p.superBoostReset = p.superBoostTime;
	}

	public static void Hit()
	{
		p.playerMesh.animation.CrossFade("hit",0.2f);
	}


	IEnumerator Die()
	{
		canMove = false;
		newFov = 58;
		boost = false;
		// State 7 stays because canMove is now false, so Update no longer rewrites animationState.
		animationState = 7;

		// This gives the death clip time to play before game over is raised.
		yield return new WaitForSeconds(2.6f);
		EventManager.TGameOver();
	}
}
