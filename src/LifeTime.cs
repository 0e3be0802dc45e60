/*
 * Destroys its object after lifeTime seconds. It can emit a burst of particles at start, and it
 * can fade the material's alpha in from zero until it reaches SettingsManager.cloudOpacity.
 */
using UnityEngine;

public class LifeTime : MonoBehaviour
{
	public float lifeTime;
	public float fadeSpeed;
	float reset;
	float alpha;
	public bool fadeIn;
	public bool fadeOut;
	public bool particles;
	public int particleNo;

    void Start()
    {
	if (fadeIn == true)
        {
			alpha = 0;
			renderer.material.SetColor("_Color", new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha));

		}

	if (particles)
        {
			particleSystem.Emit((int)(particleNo*SettingsManager.particleQuality));
		}



    }

    void FixedUpdate()
    {

		reset = 1 * Time.deltaTime + reset;

		if (fadeIn)
        {
			// Alpha can overshoot the target by up to one step's increment before this check stops
			// it.
			if (alpha < SettingsManager.cloudOpacity)
            {
				alpha = fadeSpeed * Time.deltaTime + alpha;
				renderer.material.SetColor("_Color", new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha));
			}
		}



		if (reset > lifeTime)
        {
			Destroy(gameObject);
		}
	}
}
