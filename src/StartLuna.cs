/*
 * Shows the assigned luna object on start and hides it when GameOver is raised.
 */
using UnityEngine;

public class StartLuna : MonoBehaviour
{
	public GameObject luna;

    void Start()
    {
		EventManager.GameOver += GameOver;
		luna.SetActive(true);
	}

	void OnDestroy()
    {
		EventManager.GameOver -= GameOver;
	}

	void GameOver()
    {
		luna.SetActive(false);
	}
}
