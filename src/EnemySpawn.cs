/*
 * Spawns enemies at random x offsets around this object, at a rate that grows with distance; in
 * game mode 1 it stays off. A counter rises by spawnRate each physics step. Past 100 it resets,
 * spawnRate is recomputed from ScoreManager.distance with a ±30% jitter, and a flash plus one
 * enemy, or a six-enemy coroutine wave, is created. Mode 2 uses the challenge start distance and
 * rate factor, other modes the normal ones.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawn : MonoBehaviour
{
	public float spawnRate;
	public float width;
	public float specialSpawnChance;
	public float specialSpawnChance2;

	public float normStartSpawn;
	public float chalStartSpawn;

	public float normSpawnRate;
	public float chalSpawnRate;

	float startSpawn;
	float spawnRateChange;

	float spawnReset;

	public GameObject[] enemys;
	public GameObject spawnFlash;
	public bool isActive;

    void Start()
    {
		EventManager.GamePlay += GamePlay;
		EventManager.GameOver += GameOver;
		isActive = false;
		spawnReset = 0;
		// A starting rate of 2 puts the first spawn on the 51st step after distance passes
		// startSpawn, since the counter must exceed 100.
		spawnRate = 2;
	}

	void OnDestroy()
    {
		EventManager.GamePlay -= GamePlay;
		EventManager.GameOver -= GameOver;
	}


	void GamePlay()
    {
        if (ScoreManager.gameMode != 1)
        {
			isActive = true;
		}
        else
        {
			isActive = false;
		}

        if (ScoreManager.gameMode == 2)
        {
			startSpawn = chalStartSpawn;
			spawnRateChange = chalSpawnRate;
		}
        else
        {
			startSpawn = normStartSpawn;
			spawnRateChange = normSpawnRate;
		}

	}

	void GameOver()
    {
		isActive = false;
	}

    void FixedUpdate()
    {
        if (isActive && ScoreManager.distance > startSpawn)
        {

			spawnReset += spawnRate;

            if (spawnReset > 100)
            {

				// Example: distance 700, startSpawn 400 and factor 0.01 give (700 - 400 + 300) ×
				// 0.01 = 6, so 17 steps to the next spawn before jitter.
				spawnRate = ((ScoreManager.distance - startSpawn + 300)) * spawnRateChange;
				// The jitter range scales with the rate, so the result stays between 70% and 130%
				// of the computed value.
				spawnRate += Random.Range(-spawnRate * 0.3f, spawnRate * 0.3f);


				spawnReset = 0;
				Vector3 offset = new Vector3(Random.Range(-width, width), 0, 0);
				Instantiate(spawnFlash, transform.position + offset, Quaternion.identity);

                // The wave roll comes first, and the second enemy type is tried with a fresh roll
                // only when it fails; this branch needs enemys to hold at least two prefabs.
                if (UnityEngine.Random.value < specialSpawnChance2 / 100)
                {
                    StartCoroutine (SpecialSpawn ());
				} else if (UnityEngine.Random.value < specialSpawnChance / 100)
                {
					Instantiate(enemys[1], transform.position + offset, Quaternion.identity);
				}
                else
                {

					Instantiate(enemys[0], transform.position + offset, Quaternion.identity);
				}
			}
		}
	}

    /// <summary>
    /// Six enemies, each a random pick of the first two prefabs, appear 0.3 seconds apart, each 5
    /// units further along x than the last.
    /// </summary>
    IEnumerator SpecialSpawn()
    {
		Vector3 spawnOffset = new Vector3(Random.Range(-width, width), 0, 0);
		for (int i = 0; i < 6; i++)
        {
			Instantiate(enemys[Random.Range (0,2)], transform.position + spawnOffset, Quaternion.identity);
			Instantiate(spawnFlash, transform.position + spawnOffset, Quaternion.identity);
			yield return new WaitForSeconds(0.3f);
			spawnOffset += new Vector3(5, 0, 0);
		}
	}

}
