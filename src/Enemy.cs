/*
 * Drives one enemy through three phases: it rises until it is 20 units above the player, homes on
 * the player, then flies straight on once the player has passed it in z, and it is destroyed 10
 * units behind. Coming within hitDistance starts a step counter. On a homing step where that
 * counter reads 1, the enemy damages the player if the player can move, switches off its particles
 * and halo, spawns a hit puff chosen by eType and records a hit. GameOver destroys the enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	Transform player;
	public float moveSpeed;
	public float hitDistance;
	public float hitDamage;
	public float eType;
	float deSpawnReset;
	/// <summary>
	/// seek and spawn select the phase; when both are false the enemy just flies forward.
	/// </summary>
	bool seek;
	bool spawn;
	bool deSpawn;

	public GameObject hitPuff1;
	public GameObject hitPuff2;

	void Start()
    {
		player = GameObject.Find("player").transform;
		spawn = true;
		audio.pitch = Random.Range(0.8f, 1f);
		particleSystem.emissionRate = 30 * SettingsManager.particleQuality;

        if (SettingsManager.sound == true)
        {
            audio.Play();
        }

		EventManager.GameOver += GameOver;
	}

	void OnDestroy()
    {
		EventManager.GameOver -= GameOver;
	}

	void GameOver()
    {
		Destroy(gameObject);
	}


	void FixedUpdate()
    {
		if (spawn)
        {
			transform.Translate(Vector3.up * moveSpeed * 2 * Time.deltaTime);

            // The enemy rises at twice moveSpeed until it is 20 units above the player, where
            // homing begins.
            if (transform.position.y > player.transform.position.y + 20)
            {
				seek = true;
				spawn = false;
			}

        }
        else if (seek)
        {
			float distToPlayer = Vector3.Distance(transform.position, player.position);

			transform.LookAt(player);
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);

            // Contact only sets a flag; the counter advances at the end of the step, so the damage
            // comes on the following step.
            if (distToPlayer < hitDistance)
            {
				deSpawn = true;
			}

            // Comparing with 1 limits the hit effects to a single step.
            if (deSpawnReset == 1)
            {

                // Damage is skipped while Player.canMove is false, but the puff and hit statistics
                // still run.
                if (player.GetComponent<Player>().canMove == true)
                {
					ScoreManager.Damage(hitDamage);
					Player.Hit();
				}
				particleSystem.emissionRate = 0;
				(gameObject.GetComponent("Halo") as Behaviour).enabled = false;

				if (eType == 1)
					Instantiate(hitPuff1, transform.position, Quaternion.identity);
				else
					Instantiate(hitPuff2, transform.position, Quaternion.identity);

				StatsManager.gameHits++;
				StatsManager.totalHits++;
			}
			// After contact, removal past 120 steps happens only while still seeking; in the
			// straight-flight phase the enemy is removed 10 units behind the player instead.
			if (deSpawnReset > 120)
            {

				Destroy(gameObject);
			}

			// Once the player's z passes the enemy, homing stops for good and the enemy keeps its
			// last heading.
			if (transform.position.z < player.transform.position.z)
            {
				seek = false;
			}

        }
        else
        {
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			if (transform.position.z < player.transform.position.z - 10)
            {

				Destroy(gameObject);
			}
		}

		if (deSpawn)
			deSpawnReset++;
	}
}
