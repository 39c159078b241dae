/*
 * Asks players in the EEA, or whose location is unknown, whether ads may be personalised, and
 * stores the answer in PlayerPrefs. Awake starts polling a location endpoint every ten seconds
 * until one reply parses. That reply sets the shared static flags that Update reads each frame to
 * ask the menu manager to display or hide the form. Yes and No both record the choice, then shrink
 * the panel and hide the form once the tween time has passed. The same request also sets isGermany
 * from the house-ad country code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AVConsentForm : IMenu {
	
	public static bool downloadedEEALocation = false;

    public tk2dUIItem YesButton;

    public tk2dUIItem NoButton;

    public GameObject coinsGemsPanel;

    public static bool showing;

    public static bool isInEEAOrUnknown = false;

    [HideInInspector]
    public static bool hasPickedConsent
    {
        // Stored as 1 or 0; an unset key reads as 0, so no choice counts as made until
        // SetPersonalisedAdsStatus runs.
        get { return PlayerPrefs.GetInt("hasPickedConsent", 0) > 0; }
        set { PlayerPrefs.SetInt("hasPickedConsent", value ? 1 : 0); }
    }

    [HideInInspector]
    public static bool personalisedAdsAllowed
    {
        get { return PlayerPrefs.GetInt("personalisedAdsAllowed", 0) > 0; }
        set { PlayerPrefs.SetInt("personalisedAdsAllowed", value ? 1 : 0);}
    }

    public static bool isGermany
    {
        get { return PlayerPrefs.GetInt("isGermany", 0) > 0; }
        set { PlayerPrefs.SetInt("isGermany", value ? 1 : 0); }
    }

    public GameObject mainPanel;

    bool m_Animating;

    void Awake()
    {
        StartCoroutine(PeriodicallyTryGettingEEALocation());
    }

    void Start()
    {
        YesButton.OnClick += YesOnClick;
        NoButton.OnClick += NoOnClick;
    }

    void Update()
    {
        // Before the location arrives, or while playing, the form is hidden every frame; otherwise
        // ShowConsentForm decides each frame, so the form stays hidden once a choice is stored.
        if (downloadedEEALocation && TempData.GameState != GameState.Playing)
        { 
            ShowConsentForm();
        }
        else
        {
            NMenuManager.Manager.HideConsentForm();
        }
    }

    void YesOnClick()
    {

        SetPersonalisedAdsStatus(true);

        // The guard keeps a second click from starting another hide, but the choice is written
        // first, so Yes then No during the tween leaves personalised ads off.
        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(delegate { NMenuManager.Manager.HideConsentForm(); })); 
        }
    }

    void NoOnClick()
    {
        SetPersonalisedAdsStatus(false);

        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(delegate { NMenuManager.Manager.HideConsentForm(); }));
        }

    }

    public override void OnBackButtonPressed()
    {
    }

    public override void Show()
    { 
        StartCoroutine(DisableCoinsGemsPanel());
        Panel.SetActive(true);
        StartCoroutine(AnimatedShow());
        showing = true;
    }

    public override void Hide()
    {
        showing = false;
        base.Hide();

    }

    IEnumerator DisableCoinsGemsPanel()
    {	
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator PeriodicallyTryGettingEEALocation()
    {
        while (!downloadedEEALocation)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                // Requests are not awaited, so a reply slower than ten seconds can overlap the
                // next request; the first successful reply ends the loop.
                StartCoroutine(CheckIsInEEAOrUnknown());
            }
            yield return new WaitForSeconds(10f);
        }
    }

	public IEnumerator CheckIsInEEAOrUnknown() // Conduct an HTTP GET at the specified endpoint
	{
		string url = "https://adservice.google.com/getconfig/pubvendors";
		WWW www = new WWW(url);
		
		while (! www.isDone) 
		{
			yield return null;
		}

		if (string.IsNullOrEmpty (www.error)) 
		{
			var jsonObject = SimpleJSON.JSON.Parse (www.text);

			bool isInEEAOrUnknown = jsonObject ["is_request_in_eea_or_unknown"].AsBool;
			downloadedEEALocation = true;
			Debug.Log("isInEEAOrUnknown downloadedString: " + www.text);
			Debug.Log("isInEEAOrUnknown jsonValue: " + isInEEAOrUnknown);
            // Qualified with the class name because the local of the same name hides the static
            // field.
            AVConsentForm.isInEEAOrUnknown = isInEEAOrUnknown;
           
        }
        www.Dispose();
        Debug.Log("Country Code = " + PluginInterface.HouseAdInstance.m_CountryCode);
        // Runs whether or not the request succeeded.
        if(PluginInterface.HouseAdInstance.m_CountryCode == "DE")
        {
            isGermany = true;
        }
        else
        {
            isGermany = false;
        }
        Debug.Log("isGermany" + PlayerPrefs.GetInt("isGermany"));

    }

    public void ShowConsentForm()
    {
        if (!hasPickedConsent && isInEEAOrUnknown)
        {
            NMenuManager.Manager.DisplayConsentForm();
        }
    }

    public void SetPersonalisedAdsStatus(bool areAllowed)
    {
        hasPickedConsent = true;
        personalisedAdsAllowed = areAllowed;
    }

    IEnumerator AnimatedShow()
    {
        mainPanel.transform.localScale = Vector3.zero;
        AVUtility.TweenScaleEaseInOut(mainPanel, TWEEN_SCALE_TIME, Vector3.one);

        yield break;
    }

    IEnumerator AnimatedHide(System.Action finishAction)
    {
        m_Animating = true;
        AVUtility.TweenScaleEaseInOut(mainPanel, TWEEN_SCALE_TIME, Vector3.zero);
        yield return new WaitForSeconds(TWEEN_SCALE_TIME);
        finishAction();
        m_Animating = false;

        yield break;
    }
}
