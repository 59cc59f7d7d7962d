/*
 * Drives the persistent loading screen: it shows a timed progress bar while scene 1 loads
 * asynchronously, then hides itself once the bar is full. For players in Europe without a stored
 * GDPR key, loading waits until GDPRUI calls AgreeGDPR. AgreeGDPR saves the key and restarts the
 * same sequence through ResetLoading.
 */
using DG.Tweening;
using UnityEngine;

public class LoadingView : MonoBehaviour
{

    AsyncOperation Async = null;

    public UISlider slider;
    private bool isLoading = true;
    private float curTime;
    public static LoadingView Instance;
    private float maxTime = 1f;
    UIPanel root;
    public GameObject gdpr;
    void Awake()
    {
        Instance = this;
        // The screen is kept across scene loads and drawn at panel depth 3000 so it stays above
        // the loaded scene.
        DontDestroyOnLoad(gameObject);
        root=GetComponent<UIPanel>();
        if (root!=null)
        root.depth = 3000;
    }
    void Start()
    {
        ResetLoading();
        
    }

    void Update()
    {
        if (!isLoading)
        {
            return;
        }
        // The bar fills over maxTime (1 second) but holds at 0.8 until the load finishes. For
        // example, with a 3-second load the bar sits at 0.8 until the load is done, then reaches 1
        // after another 0.2 seconds and hides.
        if (curTime < maxTime * 0.8f || Async == null || Async.isDone)
        {
            curTime += Time.deltaTime;
        }

        float process = curTime / maxTime;

        process = Mathf.Clamp(process, 0, 1);

        SetProcess(process);

        if (process >= 1)
        {
            Async = null;
            SetState(false);
        }
    }

    public void SetState(bool state)
    {
        gameObject.SetActive(state);
  
    }
    public void AgreeGDPR()
    {
        PlayerPrefsTool.SaveData("GDPR", 1);
        ResetLoading();

    }
    public void ResetLoading()
    {
        SetProcess(0);
        SetState(true);
        bool keyGDPR = PlayerPrefsTool.HasKey("GDPR");
        if (keyGDPR)
        {
            isLoading = true;        
            gdpr.SetActive(false);
        }
        else
        {
            if (ObdetecSDK.IsEurope())
            {
                // This branch returns before LoadSceneAsync, so nothing loads and the bar stays at
                // 0 until consent is given.
                isLoading = false;             
                gdpr.SetActive(true);
                SDKManager.LogGdprPageShow();
                return;
            }
            isLoading = true;                    
            gdpr.SetActive(false);
        }
        Async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
        slider.value = 0;
        curTime = 0;
     

    }

    public void SetProcess(float t)
    {
        slider.value = t;
    }
}
