/*
 * Spawns decorative clouds and bonus pickups at random offsets around this object while a game is
 * running. The GamePlay and GameOver events toggle isActive, and GamePlay picks the bonus interval
 * by game mode. Each physics step advances two counters. When a counter exceeds its rate scaled by
 * SettingsManager.spawnRateChange, it resets and spawns either a random cloud prefab with random
 * scale and mirroring, or a bonus chosen by mode-specific percentage rolls.
 */
using UnityEngine;

public class CloudSpawn : MonoBehaviour
{
	/// <summary>
	/// Intervals are counted in physics steps, not seconds, because the counters below add one per
	/// FixedUpdate.
	/// </summary>
	public float spawnRate;
	public float normBonusSpawnRate;
	public float arcBonusSpawnRate;
	public float width;
	public float height;
	public float minScale;
	public float maxScale;

	/// <summary>
	/// These chances are percentages, divided by 100 before comparison with Random.value.
	/// </summary>
	public float powerBonusChance;
	public float enduranceBonusChance;
	public float bonusBoostChance;

	float spawnReset;
	float bonusSpawnReset;
	/// <summary>
	/// GamePlay sets this to the arcade or normal rate; before that it stays 0, but spawning is off
	/// until GamePlay runs.
	/// </summary>
	float bonusSpawnRate;

	public GameObject[] clouds;
	public GameObject bonus1;
	public GameObject bonus2;
	public GameObject bonus3;
	public GameObject bonusBoost;
	public bool isActive;

    void Start()
    {
		// Events raised before Start runs are not received; OnDestroy removes the handlers so the
		// static events keep no reference to a destroyed object.
		EventManager.GamePlay += GamePlay;
		EventManager.GameOver += GameOver;
		isActive = false;
	}

	void OnDestroy()
    {
		EventManager.GamePlay -= GamePlay;
		EventManager.GameOver -= GameOver;
	}

	void GamePlay()
    {
		isActive = true;

        if (ScoreManager.gameMode == 1)
        {
			bonusSpawnRate = arcBonusSpawnRate;
		} 
        else
        {
			bonusSpawnRate = normBonusSpawnRate;
		}

	}
	void GameOver()
    {
		isActive = false;
	}

    void FixedUpdate()
    {
        if (isActive)
        {

			spawnReset++;
			bonusSpawnReset++;


            // Example: spawnRate 30 and spawnRateChange 0.5 give a cloud on the 16th step after
            // each reset, since the counter must exceed 15.
            if (spawnReset > spawnRate * SettingsManager.spawnRateChange)
            {


				spawnReset = 0;
				Vector3 offset = new Vector3(Random.Range(-width, width), Random.Range(-height, height), 0);
				
				GameObject goCloud;
				// The int overload of Random.Range excludes the upper bound, so any index from 0
				// to clouds.Length - 1 can be chosen.
				goCloud = Instantiate(clouds[Random.Range(0,clouds.Length)], transform.position + offset, Quaternion.identity) as GameObject;

				float scale = UnityEngine.Random.Range(minScale, maxScale);

				goCloud.transform.localScale = new Vector3 (scale, scale, scale);
				// Half the clouds get a negative x scale, which mirrors them horizontally.
				if (UnityEngine.Random.value>=0.5f)
                {
					goCloud.transform.localScale = new Vector3 (-scale, scale, scale);
				}

			}

            if (bonusSpawnReset > bonusSpawnRate * SettingsManager.spawnRateChange)
            {

				bonusSpawnReset = 0;
				// Bonuses use half this offset, so they land within half the width and height of
				// the cloud area.
				Vector3 offset = new Vector3(Random.Range(-width, width), Random.Range(-height, height), 0);


                // Mode 2 spawns only power bonuses, at 1.4 times the power chance; a failed roll
                // spawns nothing this cycle.
                if (ScoreManager.gameMode == 2)
                {
                    if (UnityEngine.Random.value < powerBonusChance * 1.4f / 100)
                    {
						Instantiate(bonus2, transform.position + offset / 2, Quaternion.identity);
					}
				}
                else if (ScoreManager.gameMode == 1)
                {
                    // Mode 1 doubles the power and endurance chances, falls back to bonus1 and
                    // never spawns the boost pickup.
                    if (UnityEngine.Random.value < powerBonusChance * 2 / 100)
                    {
						Instantiate(bonus2, transform.position + offset / 2, Quaternion.identity);
					}
                    else
                    {
                        if (UnityEngine.Random.value < enduranceBonusChance * 2 / 100)
                        {
							Instantiate(bonus3, transform.position + offset / 2, Quaternion.identity);
						}
                        else
                        {
							Instantiate(bonus1, transform.position + offset / 2, Quaternion.identity);
						}
					}
				}
                else
                {
                    // Each else-if draws a fresh random value, so a later type gets its chance
                    // only after the earlier rolls fail: with powerBonusChance 10 and
                    // enduranceBonusChance 10, endurance appears with probability 0.9 × 0.1 =
                    // 0.09.
                    if (UnityEngine.Random.value < powerBonusChance / 100)
                    {
						Instantiate(bonus2, transform.position + offset/2, Quaternion.identity);
					}
                    else if (UnityEngine.Random.value < enduranceBonusChance / 100)
                    {
						Instantiate(bonus3, transform.position + offset / 2, Quaternion.identity);
					}
                    else if (UnityEngine.Random.value < bonusBoostChance / 100)
                    {
						Instantiate(bonusBoost, transform.position + offset / 2, Quaternion.identity);
					}
                    else
                    {
						Instantiate(bonus1, transform.position + offset/2, Quaternion.identity);
					}
				}



			}
		}
	}
}
