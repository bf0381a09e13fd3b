// Stand-in replacement of the forum service: the HTTP listener on 127.0.0.1 in front of the router.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using JalleNia.Mobile.SharedCode.DataContract;

namespace ForumService
{
	/// <summary>The forum service on 127.0.0.1, startable in-process; each Start begins from the seed data.</summary>
	public class Server
	{
		static readonly ConcurrentDictionary<Type, DataContractJsonSerializer> serializers = new ConcurrentDictionary<Type, DataContractJsonSerializer>();
		HttpListener listener;
		Router router;

		public string BaseUrl { get; private set; }

		/// <summary>The data of the running service, for tests to check what a call changed.</summary>
		public Store Store { get; private set; }

		/// <summary>Listens on the port (a free one when 0) and returns the base URL, e.g. http://127.0.0.1:5000/.</summary>
		public string Start(int port = 0)
		{
			for (int attempt = 0; ; attempt++)
			{
				int listenPort = port != 0 ? port : FreePort();
				listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + listenPort + "/");
				try
				{
					listener.Start();
				}
				catch (HttpListenerException) when (port == 0 && attempt < 5)
				{
					continue;
				}
				BaseUrl = "http://127.0.0.1:" + listenPort + "/";
				break;
			}
			Store = Store.Load(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "seed.json"));
			router = new Router(Store, BaseUrl);
			var running = listener;
			Task.Run(async () =>
			{
				while (running.IsListening)
				{
					HttpListenerContext context;
					try { context = await running.GetContextAsync(); }
					catch (Exception) { return; }
					_ = Task.Run(() => Serve(context));
				}
			});
			return BaseUrl;
		}

		public void Stop()
		{
			listener.Close();
		}

		/// <summary>Expires every session, so the next call must renew it; with renewalKeysToo the member must sign in again.</summary>
		public void ExpireSessions(bool renewalKeysToo = false)
		{
			router.ExpireSessions(renewalKeysToo);
		}

		static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		void Serve(HttpListenerContext context)
		{
			var response = context.Response;
			try
			{
				var httpRequest = context.Request;
				var body = new MemoryStream();
				httpRequest.InputStream.CopyTo(body);
				string path = httpRequest.Url.AbsolutePath.TrimStart('/'), contentType = "application/json; charset=utf-8";
				byte[] output;
				if (path.StartsWith("REST/", StringComparison.OrdinalIgnoreCase))
				{
					// Answers always go out as 200; errors travel in the envelope.
					var request = new Request { Body = body.ToArray(), Header = header => httpRequest.Headers[header], RemoteAddress = httpRequest.RemoteEndPoint.Address.ToString() };
					int query = httpRequest.RawUrl.IndexOf('?');
					if (query >= 0)
						request.Parse(httpRequest.RawUrl.Substring(query + 1));
					var route = Uri.UnescapeDataString(path.Substring(5)).TrimEnd('/');
					// Form bodies come without a Content-Type; an upload's body is the file itself.
					if (!route.Equals("core/attach", StringComparison.OrdinalIgnoreCase))
						request.Parse(Encoding.UTF8.GetString(request.Body));
					var answer = router.Handle(route, request);
					var json = new MemoryStream();
					serializers.GetOrAdd(answer.GetType(), type => new DataContractJsonSerializer(type)).WriteObject(json, answer);
					output = json.ToArray();
				}
				else
					output = router.Resource(path, out contentType);
				if (output == null)
					response.StatusCode = 404;
				else
				{
					response.ContentType = contentType;
					response.ContentLength64 = output.Length;
					response.OutputStream.Write(output, 0, output.Length);
				}
			}
			catch (Exception exception)
			{
				Console.Error.WriteLine("Forum service: " + exception);
				response.StatusCode = 500;
			}
			finally
			{
				response.Close();
			}
		}
	}
}
