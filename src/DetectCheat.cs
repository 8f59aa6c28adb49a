/*
 * Starts the anti-cheat injection detector when the object starts, and shows the global cheat mask
 * once it reports a detection.
 */
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using UnityEngine.Events;


public class DetectCheat : MonoBehaviour
{
    private void Start()
    {
        InjectionDetector.StartDetection(OnDetectCheated);
    }

    void OnDetectCheated()
    {
        SingletonMono<GlobalGUI>.I.cheatMask.SetActive(true);
    }
}
