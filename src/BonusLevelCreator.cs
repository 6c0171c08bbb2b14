/*
 * Builds a bonus level at startup as a chain of level + 3 frozen enemies, each cloned from one
 * template and linked to the previous clone, with coins on every clone after the first. Each frame
 * it places the ground once under the last enemy. When the cat wins or dies, it opens the finish
 * panel and shows the resume objects for five seconds while a progress image drains.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BonusLevelCreator : MonoBehaviour {

    public GameObject[] StartPositions;
    public GameObject Coints;
    public GameObject OldObj;
    public GameObject ground;
    public GameObject[] insideActor;
    public Enemy _enemy;
    public int level;
    public CatController _catController;
    public GameObject finPanel;
    System.Random rand = new System.Random();
    System.Random rand1 = new System.Random();
    bool grounded = false;
    private float waitTime = 0;
    public Image coinDblProgress; 
    public GameObject[] resumeObj;

    // Use this for initialization
    void Start()
    {
        UI_Controller.gamePlayed = true;

        CatController.isLoadBonus = false;
        // Each pass rewrites the template's fields and then clones it, so the first enemy gets
        // deltaY 15 and later ones get 10; PosType is drawn from its first three values.
        for (int i = 0; i < (level + 3); i++)
        {
            if(i == 0)
            {
                _enemy.enemy.deltaY = 15;
            }
            else
            {
                _enemy.enemy.deltaY = 10;

            }
            _enemy.enemy._insideActor = insideActor[rand.Next(insideActor.Length)];
            _enemy.oldObject = OldObj;
            _enemy.enemy._moveType = MoveType.frozen;
            _enemy.enemy._posType = (PosType)(rand1.Next(3));
            _enemy.startPositions = StartPositions;
            OldObj = Instantiate(_enemy, transform).gameObject;
            if(i != 0)
            Instantiate(Coints, OldObj.transform);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(waitTime > 0)
        {
            waitTime -= Time.deltaTime;
            // Drains from 1 to 0 over the five seconds set by the coroutine: 2.5 seconds left
            // gives a fill of 0.5.
            coinDblProgress.fillAmount = waitTime / 5;
        }
        if (UI_Controller.gamePlayed)
        {
            if (!grounded)
            {
                grounded = true;
                ground.transform.position = new Vector3(ground.transform.position.x, OldObj.transform.position.y - 10, ground.transform.position.z);
            }
        }
        // The inactive-panel check keeps the panel and the coroutine from being restarted every
        // frame once the game has ended.
        if (!finPanel.activeSelf)
        {
            if (_catController.Win || !_catController.isCatAlive)
            {
                finPanel.SetActive(true);
                foreach(var item in resumeObj)
                {
                    item.SetActive(true);
                }
                StartCoroutine(watRestartHide());

            }
        }
    }

    public IEnumerator watRestartHide()
    {
        waitTime = 5;
        yield return new WaitForSeconds(5f);
        foreach (var item in resumeObj)
        {
            item.SetActive(false);
        }
    }

    public void loadNextLvl()
    {
        SceneManager.LoadScene(1);
    }
}
