/*
 * Requests the remote configuration once, as a coroutine Start that Unity runs when the component
 * first becomes active, and logs network or HTTP failures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class WWWJsonData : MonoBehaviour
{
    IEnumerator Start()
    {
        // The using block disposes the request once the coroutine resumes and leaves the block, on
        // success or failure.
        using (UnityWebRequest webRequest = UnityWebRequest.Get("https://config.example/game/master/JsonData"))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // isNetworkError covers failing to reach the server, and isHttpError covers error
            // status codes; both only log.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.Log(webRequest.error);
            }
            else
            {
                try
                {
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
