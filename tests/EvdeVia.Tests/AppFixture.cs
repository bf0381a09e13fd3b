using System;
using System.IO;
using Android.StandIn;
using Xunit;

// The stand-in host is one per process (one UI thread, one back stack) and the service client keeps
// its session keys in a static field, so the tests of this assembly run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvdeVia.Tests
{
    /// <summary>
    /// Starts the app for a test: one forum service replacement per test process (the app reads
    /// Config.ServiceUrl once), reset to its seed data for every test, a fresh HOME (database and
    /// preferences) and a fresh start on the stand-in device.
    /// </summary>
    public static class AppFixture
    {
        static readonly ForumService.Server service = new ForumService.Server();
        static readonly int port;

        /// <summary>The running forum service (e.g. to expire sessions).</summary>
        public static ForumService.Server Service { get { return service; } }

        static AppFixture()
        {
            var url = service.Start();
            port = new Uri(url).Port;
            Environment.SetEnvironmentVariable("EVDEVIA_SERVICE_URL", url);
        }

        public static Device StartApp()
        {
            service.Stop();
            service.Start(port);
            var home = Path.Combine(Path.GetTempPath(), "evdevia-app-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            return Device.Start(typeof(MainActivity).Assembly);
        }

        /// <summary>Starts the app and signs in on the login screen it shows.</summary>
        public static Device SignedIn(string user = "alice", string password = "alice123")
        {
            var device = StartApp();
            device.WaitFor("activity: LoginActivity");
            device.Type("userNameText", user);
            device.Type("passwordText", password);
            device.Tap("buttonSignIn");
            device.WaitFor(s => s.StartsWith("activity: MainActivity\n"));
            return device;
        }
    }
}
