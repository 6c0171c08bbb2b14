/*
 * Picks Tutorial or GamePanel from the saved completion flag and loads that scene asynchronously,
 * with Update mirroring the load's progress on the slider. The loading flag keeps Update from
 * reading asyncLoader before the coroutine creates it after its 0.2 second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tutorialLoader : MonoBehaviour{
    AsyncOperation asyncLoader;
    bool loading;
    public Slider slider;
    // Start is called before the first frame update
    void Start(){
        // The default of 0 sends a first run to Tutorial; ShowAdOnLoad is reset only on that path.
        if (PlayerPrefs.GetInt("tutorialComplate", 0) == 0){
            PlayerPrefs.SetInt("ShowAdOnLoad", 0);
            StartCoroutine(loadSceneAs("Tutorial"));
        }else
            StartCoroutine(loadSceneAs("GamePanel"));
    }

    // Update is called once per frame
    void Update()
    {
        if (loading)
            slider.value = asyncLoader.progress;
    }

    IEnumerator loadSceneAs(string SceneName){
        yield return new WaitForSeconds(0.2f);
        loading = true;
        asyncLoader = SceneManager.LoadSceneAsync(SceneName);
        while (!asyncLoader.isDone) {
            yield return null;
        }
    }
}
