using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ConsentFormTests : IDisposable
{
    const string k_InEea = "{\"is_request_in_eea_or_unknown\": true}";
    HttpListener m_Server = new HttpListener();
    int m_Requests;
    /// <summary>
    /// Set at first; a test that resets it holds every answer after the first.
    /// </summary>
    ManualResetEventSlim m_Answering = new ManualResetEventSlim(true);

    // Serves the region answers in turn on this machine, a null one failing, and from the second on
    // only while m_Answering is set; then builds the scene.
    AVConsentForm Start(params string[] answers)
    {
        string host = "http://127.0.0.1:" + Random.Shared.Next(20000, 60000);
        m_Server.Prefixes.Add(host + "/");
        m_Server.Start();
        Environment.SetEnvironmentVariable("WWW_HOST", host);
        Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext context = m_Server.GetContext();
                // Past the end of the list the last answer repeats: with (null, k_InEea) only the
                // first request fails.
                string answer = answers[Math.Min(m_Requests++, answers.Length - 1)];
                // m_Requests is already raised here, so it reads 2 while the second answer is
                // still held.
                if (m_Requests > 1)
                    m_Answering.Wait();
                if (answer == null || context.Request.Url.AbsolutePath != "/getconfig/pubvendors")
                    context.Response.StatusCode = 500;
                else
                    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer));
                context.Response.Close();
            }
        });
        Engine.Reset();
        // These statics outlive Engine.Reset, so each test sets them back itself.
        AVConsentForm.downloadedEEALocation = AVConsentForm.showing = AVConsentForm.isInEEAOrUnknown = false;
        TempData.GameState = GameState.Menus;
        return Program.BuildScene();
    }

    static void RunUntil(Func<bool> done)
    {
        // At most 1000 frames; the 5 ms sleep gives the server thread and the request time between
        // frames.
        for (int frame = 0; frame < 1000 && !done(); frame++)
        {
            Engine.Frame(0.1f);
            Thread.Sleep(5);
        }
    }

    public void Dispose()
    {
        m_Server.Close();
        Engine.Reset();
        File.Delete("PlayerPrefs.txt");
    }

    [Fact]
    public void InTheEeaTheFormAsksOnceAndStoresTheAnswer()
    {
        PluginInterface.HouseAdInstance.m_CountryCode = "DE";
        AVConsentForm form = Start(k_InEea);
        RunUntil(() => AVConsentForm.showing);
        Assert.True(form.Panel.activeInHierarchy && AVConsentForm.isGermany);
        Engine.Frame(0.2f);
        // With a 0.25 s tween (IMenu.TWEEN_SCALE_TIME) from zero, 0.2 s gives t = 0.8 and
        // smoothstep 0.896; the next frame ends it on exactly one.
        Assert.InRange(form.mainPanel.transform.localScale.x, 0.1f, 0.9f);
        Engine.Frame(0.2f);
        Assert.Equal(Vector3.one, form.mainPanel.transform.localScale);
        form.YesButton.Tap();
        RunUntil(() => !AVConsentForm.showing);
        Engine.Frame(0.1f);
        Assert.True(AVConsentForm.hasPickedConsent && AVConsentForm.personalisedAdsAllowed);
        Assert.False(AVConsentForm.showing || form.Panel.activeInHierarchy);
        Assert.Equal(Vector3.zero, form.mainPanel.transform.localScale);
    }

    [Fact]
    public void AFailedRequestLeavesTheFormHiddenUntilARetrySucceeds()
    {
        m_Answering.Reset();
        Start(null, k_InEea);
        RunUntil(() => m_Requests == 2);
        Assert.False(AVConsentForm.downloadedEEALocation || AVConsentForm.showing);
        m_Answering.Set();
        RunUntil(() => AVConsentForm.showing);
        Assert.True(AVConsentForm.showing);
    }

    [Fact]
    public void OutsideTheEeaOrDuringPlayTheFormIsHidden()
    {
        Start("{\"is_request_in_eea_or_unknown\": false}");
        RunUntil(() => AVConsentForm.downloadedEEALocation);
        Engine.Frame(0.1f);
        Assert.False(AVConsentForm.showing);

        // Set directly, with no new request; the test expects the next frame alone to show the
        // form.
        AVConsentForm.isInEEAOrUnknown = true;
        Engine.Frame(0.1f);
        Assert.True(AVConsentForm.showing);
        TempData.GameState = GameState.Playing;
        Engine.Frame(0.1f);
        Assert.False(AVConsentForm.showing);
    }
}
