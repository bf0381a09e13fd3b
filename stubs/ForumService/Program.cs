// Stand-in replacement of the forum service: runs it alone (port from the first argument, else a free one) until Ctrl+C.
using System;
using System.Threading;

var server = new ForumService.Server();
Console.WriteLine("Forum service at " + server.Start(args.Length > 0 ? int.Parse(args[0]) : 0));
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
stop.Wait();
server.Stop();
