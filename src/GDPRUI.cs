/*
 * Start-button handler on the consent panel: it records consent, restarts loading through
 * LoadingView, then logs the agreement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GDPRUI : MonoBehaviour {
    public void OnClickStart()
    {
        LoadingView.Instance.AgreeGDPR();
        SDKManager.LogGdprAgree();
    }
    // Use this for initialization
    void Start ()
    {
        
    }
    
	// Update is called once per frame
	void Update () {
	
	}
    
}
