/*
 * Starts the Easy Mobile runtime on Awake unless it is already initialized.
 */
using UnityEngine;
using EasyMobile;

public class EasyMobileAds : MonoBehaviour {
    void Awake()
    {
        // Init the SDK
        if (!RuntimeManager.IsInitialized())
            RuntimeManager.Init();
    }
}
