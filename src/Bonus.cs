/*
 * Moves a pickup toward the player and applies its effect once on contact. Within pickUpDistance
 * it homes on the player, faster when the player is ahead of it in z. On the first physics step
 * within one unit it spawns a sparkle and counts an orb. It then raises power, endurance or score
 * according to bType and game mode, and it destroys itself after 60 more steps. The static
 * ScoreManager, StatsManager and SettingsManager values are shared with the rest of the game.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
	Transform player;
	public float pickUpDistance;
	public float scoreValue;
	/// <summary>
	/// Counts the physics steps spent within one unit of the player: the effect fires at 1, and the
	/// object is removed once the count passes 60.
	/// </summary>
	float deSpawnReset;
	float chaseSpeed;
	public string bType;
	public GameObject sparcle;

    void Start()
    {
		player = GameObject.Find("player").transform;	
		particleSystem.emissionRate = 6*SettingsManager.particleQuality;
	}

    void FixedUpdate()
    {
		float distToPlayer = Vector3.Distance(transform.position, player.position);

		// When the player is ahead in z this moves the pickup at 50, and the else-if further down
		// can add a move at 15 in the same step.
		if (player.transform.position.z > transform.position.z && distToPlayer < pickUpDistance)
        {
			chaseSpeed = 50;
			transform.LookAt(player);
			transform.Translate(Vector3.forward*chaseSpeed*Time.deltaTime);
			particleSystem.emissionRate = 40 * SettingsManager.particleQuality;
		}

        // Within one unit the pickup keeps homing at a lower speed and stops emitting while the
        // despawn counter runs.
        if (distToPlayer < 1)
        {
			chaseSpeed = 20;
			particleSystem.emissionRate = 0;
			deSpawnReset++;
			transform.LookAt (player);
			transform.Translate (Vector3.forward * chaseSpeed * Time.deltaTime);
			// The counter starts at 0 and only grows by 1, so this equality makes the reward run
			// exactly once, on the first step inside the range.
			if (deSpawnReset == 1)
            {

				GameObject star;
				star = Instantiate(sparcle, transform.position, Quaternion.identity) as GameObject;
				star.particleSystem.Emit((int)(30 * SettingsManager.particleQuality));

				StatsManager.gameOrbs ++;
				StatsManager.totalOrbs ++;

				if (bType == "power")
                {
					audio.pitch = Random.Range(1.1f, 1.4f);
					// Game mode 1 turns the pickup into a flat score bonus instead of filling the
					// bar.
					if (ScoreManager.gameMode == 1)
                    {
						ScoreManager.score += 5000;
					}
                    else if (ScoreManager.power + scoreValue > 100)
                    {
						ScoreManager.power = 100;
					}
                    else
                    {
						ScoreManager.power += scoreValue;
					}
				}
                else if (bType == "endurance")
                {
					audio.pitch = Random.Range(1.1f, 1.4f);
					if (ScoreManager.gameMode == 1)
                    {
						ScoreManager.score += 20000;
					}
                    else if (ScoreManager.endurance + scoreValue > 100)
                    {
						ScoreManager.endurance = 100;
					}
                    else
                    {
						ScoreManager.endurance += scoreValue;
					}
				}
                else if (bType == "boost")
                {
					audio.pitch = Random.Range(1.3f, 1.5f);
					Player.SuperBoost();
				}
                else
                {
					// Any other bType counts as a plain score orb worth scoreValue.
					audio.pitch = Random.Range(0.8f, 1f);
					ScoreManager.score += scoreValue;
				}

                // The pitch is set even when sound is off; only playback depends on the setting.
                if (SettingsManager.sound == true)
                {
                    audio.Play();
                }

            }
            // Destruction waits until the counter passes 60, so the object stays for that many
            // steps after the reward.
            if (deSpawnReset > 60)
            {

                Destroy(gameObject);
            }
        }
        else if (distToPlayer < pickUpDistance)
        {
			chaseSpeed = 15;
			transform.LookAt (player);
			transform.Translate (Vector3.forward * chaseSpeed * Time.deltaTime);
			particleSystem.emissionRate = 40 * SettingsManager.particleQuality;
		}

	}
}
