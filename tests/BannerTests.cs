/*
 * Checks the self-ad banner against a local ad portal: a Python script under stubs is started from
 * the repository root and prints the port it listens on, and http_proxy is pointed there so WWW's
 * HttpClient sends its requests to it. With saved SelfAdNo values the test starts the scene, runs
 * frames for the request to finish, and reads the screen and console log; after the portal is
 * killed, the request fails and its error is logged.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class BannerTests : SceneTest
{
    [Fact]
    public void EveryFifthStartShowsThePortalsBannerAndAFailedRequestIsLogged()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "stubs/adportal.py")))
        {
            root = Path.GetDirectoryName(root);
        }
        var portal = Process.Start(new ProcessStartInfo("python3", "stubs/adportal.py 0")
        {
            WorkingDirectory = root,
            RedirectStandardOutput = true
        });
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + portal.StandardOutput.ReadLine());
        try
        {
            Start(("SelfAdNo", 3));
            Do("frames 2");
            Assert.DoesNotContain("JSON Response", log.ToString());
            // Starts again with no new prefs, keeping the SelfAdNo saved by the start before it in
            // PlayerPrefs.txt.
            Start();
            var screen = Do("frames 2");
            Assert.Contains("banner [320x50]", screen);
            Assert.Contains("JSON Response: 1\n", log.ToString());
            Do("banner");
            Assert.Contains("OpenURL http://www.adportal.example/advertisement_portal/go/android/a/101/1\n", log.ToString());
        }
        finally
        {
            portal.Kill();
            portal.WaitForExit();
        }
        Start(("SelfAdNo", 4));
        Assert.DoesNotContain("panel", Do("frames 2"));
        Assert.Contains("WWW Error: ", log.ToString());
    }
}
