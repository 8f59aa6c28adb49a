/*
 * Runs startup in a fixed order: it caps the frame rate at 30 and initialises DOTween, then loads
 * config, then save data, then game state. Each step is started from the previous step's callback.
 * Half a second after the last one finishes, the loading background for the main scene is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BootGameManager : MonoBehaviour
{
    private void Start()
    {
        Application.targetFrameRate = 30;
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);
        SingletonMono<ConfigDataManager>.I.Init(EndInitConfig);
    }

    void EndInitConfig()
    {
        SingletonMono<DataManager>.I.Init(OnInitDataDone);
    }

    void OnInitDataDone()
    {
        SingletonMono<GameManager>.I.Init(OnGameDataDone);
    }

    void OnGameDataDone()
    {
        StartCoroutine(InitGame());
    }

    System.Collections.IEnumerator InitGame()
    {
        yield return new WaitForSeconds(0.5f);
        SingletonMono<GlobalGUI>.I.loadMainMenu.ShowBackground(SceneIndex.MainScene);
    }
}
