// Stand-in for the phone: starts the forum service replacement (unless EVDEVIA_SERVICE_URL is set), starts the app, and after each action read from standard input prints the screen once the app is idle.
using System;
using Android.StandIn;

ForumService.Server service = null;
if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("EVDEVIA_SERVICE_URL")))
{
	service = new ForumService.Server();
	Environment.SetEnvironmentVariable("EVDEVIA_SERVICE_URL", service.Start());
}
Console.WriteLine("service: " + Environment.GetEnvironmentVariable("EVDEVIA_SERVICE_URL"));

using (var device = Device.Start(typeof(EvdeVia.MainActivity).Assembly))
{
	Console.WriteLine(device.Screen());
	string line;
	while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
	{
		if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
			continue;
		Console.WriteLine("> " + line.Trim());
		try
		{
			Console.WriteLine(device.Run(line));
		}
		catch (Exception e)
		{
			Console.WriteLine("! " + e.Message);
			Console.WriteLine(device.Screen());
		}
	}
}
if (service != null)
	service.Stop();
return 0;
