/*
 * Runs a timed splash sequence. The first logo fades in, then fades out after splashTime, and the
 * second fades in at 1.5 × splashTime. At 2 × splashTime, or on any key, a Loading label appears
 * and level 1 loads a few frames later.
 */
using UnityEngine;

public class SplashManager : MonoBehaviour
{
    bool togg;
    bool showLoad;
	public GUITexture logoScreen1;
	public GUITexture logoScreen2;

	public Color newFade1;
	public Color newFade2;

	float stage;
	float readyLoad;
	public float splashTime;

	public GUISkin skin;


    void Start()
    {
		newFade1 = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		logoScreen1.guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0f);

		newFade2 = new Color (0.5f, 0.5f, 0.5f, 0f);
		logoScreen2.guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0f);

		Time.timeScale = 1;
		stage = 0;

		PlayerPrefs.SetInt("newGame", 1);

		showLoad = false;

    }

    void Update()
    {
		logoScreen1.guiTexture.color = Color.Lerp(logoScreen1.guiTexture.color, newFade1, 2 * Time.deltaTime);
		logoScreen2.guiTexture.color = Color.Lerp(logoScreen2.guiTexture.color, newFade2, 2 * Time.deltaTime);

		if (showLoad == true)
        {
			readyLoad++;
		}

		stage = 1 * Time.deltaTime + stage;

		// These narrow windows only retarget the fades; the Lerp at the top of Update does the
		// gradual change.
		if (stage > splashTime && stage < splashTime + 0.2f)
        {
			newFade1 = new Color(0.5f, 0.5f, 0.5f, 0f);
		}

		if (stage > 1.5f * splashTime && stage < 1.5f * splashTime + 0.2f)
        {
			newFade2 = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		}

		if (stage > 2*splashTime && stage < 2 * splashTime + 0.2f)
        {
			showLoad = true;
		}

		if (Input.anyKey)
        {
			showLoad = true;
		}

		// readyLoad counts frames after showLoad is set, so the label is drawn for eleven frames
		// before LoadLevel is called.
		if (readyLoad > 10)
        {

			Application.LoadLevel(1);
		}
    }

    void OnGUI()
    {
		GUI.skin = skin;

		if (showLoad == true)
        {

			GUI.Label (new Rect (20, 20, 1000, 1000), "Loading");
		}
	}
}
