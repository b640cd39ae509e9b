/*
 * Shows a loading screen while the race scene, build index 2, loads additively on top of the menu.
 * LoadLevel01 hides the menu canvas and starts LoadLevelProgress, which waits one second and then
 * updates the bar every frame from the load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBar : MonoSingleton<LoadingBar>
{
    public GameObject loadingScreen;
    public Slider loadingBar;
    public Text loadingText;
    private AsyncOperation ao;
    public GameObject MainObject;
    public GameObject MainMenuCanvas;

    void Awake()
    {
        MonoSingleton<LoadingBar>.Instance = this;
    }
    public void LoadLevel01()
    {
        MainMenuCanvas.SetActive(false);

        loadingBar.value = 0f;
        loadingScreen.SetActive(true);
        loadingText.text = "Loading....";

        StartCoroutine(LoadLevelProgress());
    }

    IEnumerator LoadLevelProgress()
    {
        yield return new WaitForSeconds(1f);

        ao = SceneManager.LoadSceneAsync(2, LoadSceneMode.Additive);

        // While activation is held, Unity stops progress at 0.9 until allowSceneActivation is set,
        // so the 0.9 check below is where the screen is swapped and the scene is let in.
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            loadingBar.value = ao.progress;

            if(ao.progress >= 0.8f)
            {
                loadingText.text = "Initializing...";
            }

            if (ao.progress == 0.9f)
            {
                loadingScreen.SetActive(false);
                MainMenuCanvas.SetActive(true);
                MainObject.SetActive(false);
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
