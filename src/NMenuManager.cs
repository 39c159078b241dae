using UnityEngine;

/// <summary>
/// Holds the scene's consent form and shows or hides it on request, only when it is not so already.
/// </summary>
public class NMenuManager : MonoBehaviour
{
    public static NMenuManager Manager;

    public AVConsentForm ConsentForm;

    void Awake()
    {
        Manager = this;
    }

    public void DisplayConsentForm()
    {
        if (!AVConsentForm.showing)
        {
            ConsentForm.Show();
        }
    }

    public void HideConsentForm()
    {
        if (AVConsentForm.showing)
        {
            ConsentForm.Hide();
        }
    }
}
