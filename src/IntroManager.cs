/*
 * Plays a five-scene intro when PlayIntro is raised; each scene is three textured slides stacked
 * in depth. Each physics step pans the second and third slides by per-scene vectors and eases a
 * black overlay toward newFade. After sceneTime seconds the next scene loads. After the fifth
 * scene, or on any key press, the intro ends by raising GamePlay.
 */
using UnityEngine;

public class IntroManager : MonoBehaviour
{

	/// <summary>
	/// Indexed in triples per scene, so five scenes need fifteen entries here and in pans.
	/// </summary>
	public Texture2D[] slides;
	public Vector3[] pans;
	public Vector3 startPos;

	public bool isActive;

	public GUITexture fadeScreen;
	public GameObject slide1;
	public GameObject slide2;
	public GameObject slide3;

	float reset;
	public float sceneTime;
	public float newFade;

	public int currentScene;

    void Start()
    {
		EventManager.PlayIntro += PlayIntro;
		isActive = false;

		newFade = 0;
		fadeScreen.guiTexture.color = new Color(0f, 0f, 0f, newFade);

	}

	void OnDestroy()
    {
		EventManager.PlayIntro -= PlayIntro;
	}

	void PlayIntro()
    {
		isActive = true;
		currentScene = 0;
		Reset();
		SetSlides();
	}



    void Update()
    {

        if (Input.anyKeyDown && isActive == true)
        {
			isActive = false;

			newFade = 0;
			EventManager.TGamePlay();

		}
    }

    void FixedUpdate()
    {
		// The overlay alpha eases toward newFade every step, even when the intro is inactive, so
		// the fade back to clear continues after it ends.
		fadeScreen.guiTexture.color = new Color (0f, 0f, 0f, Mathf.Lerp (fadeScreen.guiTexture.color.a, newFade, 2 * Time.deltaTime));

        if (isActive == true)
        {


			if (reset < sceneTime)
            {

				reset += 1 * Time.deltaTime;

				// The first slide has no pan; only the second and third entry of each triple in
				// pans are used.
				slide2.transform.Translate(pans[(3 * currentScene) + 1] * Time.deltaTime);
				slide3.transform.Translate(pans[(3 * currentScene) + 2] * Time.deltaTime);


			}
            else
            {
				currentScene++;
                if (currentScene == 5)
                {

					isActive = false;
					newFade = 0;
					EventManager.TGamePlay();

				}
                else
                {

					Reset();
					SetSlides();
				}
			}
            // This 0.1-second window triggers the darkening near the end of a scene: with
            // sceneTime 6 it darkens to half alpha between 4.5 and 4.6 seconds.
            if (reset > sceneTime - 1.5f && reset < sceneTime - 1.4f)
            {
				newFade = 0.5f;
			}
		}
	}

	void Reset()
    {
		reset = 0;
		// The slides sit 2, 1 and 0 units along z from startPos, which sets their depth order.
		slide1.transform.localPosition = startPos + new Vector3(0, 0, 2);
		slide2.transform.localPosition = startPos + new Vector3(0, 0, 1);
		slide3.transform.localPosition = startPos;
		
		newFade = 0;
		
	}

	void SetSlides()
    {
		slide1.renderer.material.SetTexture("_MainTex", slides[3 * currentScene]);
		slide2.renderer.material.SetTexture("_MainTex", slides[(3 * currentScene) + 1]);
		slide3.renderer.material.SetTexture("_MainTex", slides[(3 * currentScene) + 2]);
	}


}
