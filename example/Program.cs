// The start: plays the engine's part for the consent form. It builds the form's scene as the
// editor would, runs frames in real time and taps the button the player picks on the console.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static AVConsentForm BuildScene()
    {
        GameObject menus = new GameObject();
        AVConsentForm form = menus.AddComponent<AVConsentForm>();
        form.Panel = new GameObject();
        form.Panel.SetActive(false);
        form.mainPanel = new GameObject();
        form.YesButton = new GameObject().AddComponent<tk2dUIItem>();
        form.NoButton = new GameObject().AddComponent<tk2dUIItem>();
        menus.AddComponent<NMenuManager>().ConsentForm = form;
        return form;
    }

    static void Main()
    {
        AVConsentForm form = BuildScene();
        bool shown = false;
        // Ends once the form has hidden again, or after 15 seconds in which it was not shown.
        while (shown ? AVConsentForm.showing : Time.time < 15)
        {
            Engine.Frame(0.05f);
            Thread.Sleep(50);
            if (AVConsentForm.showing && !shown)
            {
                shown = true;
                Console.Write("Allow personalised ads? (y/n) ");
                (Console.ReadLine() == "y" ? form.YesButton : form.NoButton).Tap();
            }
        }
        Console.WriteLine(shown ? "Stored: personalisedAdsAllowed = " + AVConsentForm.personalisedAdsAllowed : "The consent form was not shown.");
    }
}
