/*
 * Plain stand-in for the cross-promotion server (not the server). On 127.0.0.1, its port the
 * setting PROMO_PORT (5080 when unset), it serves:
 *   /push?bundleID=..&platform=..&language=..  the campaigns of campaigns.xml beside it, but the
 *                                              asking game's own, their icons on this server
 *   /report?AppBundle=..&ReportType=..         OK, printing one line for the report
 *   /icon.png                                  a blank placeholder icon
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

public static class PromoServer
{
	public static void Main()
	{
		int Port = int.Parse(Environment.GetEnvironmentVariable("PROMO_PORT") ?? "5080");
		Start(Port);
		Console.WriteLine("promo server on http://127.0.0.1:" + Port);
		Thread.Sleep(Timeout.Infinite);
	}

	// Serves on a thread of its own until the listener stops.
	public static HttpListener Start(int Port)
	{
		HttpListener Listener = new HttpListener();
		Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		Listener.Start();
		new Thread(() => Serve(Listener)) { IsBackground = true }.Start();
		return Listener;
	}

	static void Serve(HttpListener Listener)
	{
		while (Listener.IsListening)
		{
			HttpListenerContext Context;
			try
			{
				Context = Listener.GetContext();
			}
			catch (Exception Stopped) when (Stopped is HttpListenerException || Stopped is ObjectDisposedException)
			{
				return;
			}
			Answer(Context);
		}
	}

	static void Answer(HttpListenerContext Context)
	{
		HttpListenerRequest Request = Context.Request;
		byte[] Body;
		switch (Request.Url.AbsolutePath)
		{
			case "/push":
				Body = Campaigns(Request.QueryString["bundleID"], Request.Url.Authority);
				break;
			case "/report":
				Console.WriteLine("report: " + Request.QueryString["ReportType"] + " bundle=" + Request.QueryString["AppBundle"]
					+ " campaign=" + Request.QueryString["PushCompanyId"] + " language=" + Request.QueryString["Language"]
					+ " platform=" + Request.QueryString["Platform"]);
				Body = Encoding.UTF8.GetBytes("OK");
				break;
			case "/icon.png":
				Body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "icon.png"));
				break;
			default:
				Context.Response.StatusCode = 404;
				Body = Encoding.UTF8.GetBytes("not found");
				break;
		}
		Context.Response.OutputStream.Write(Body);
		Context.Response.Close();
	}

	static byte[] Campaigns(string BundleId, string Authority)
	{
		XmlDocument Xml = new XmlDocument();
		Xml.Load(Path.Combine(AppContext.BaseDirectory, "campaigns.xml"));
		foreach (XmlElement Campaign in Xml.DocumentElement.ChildNodes.OfType<XmlElement>().ToList())
		{
			if (Campaign["ButtonURL"].InnerText.EndsWith("id=" + BundleId))
			{
				Xml.DocumentElement.RemoveChild(Campaign);
			}
			Campaign["ImageURL"].InnerText = "http://" + Authority + Campaign["ImageURL"].InnerText;
		}
		return Encoding.UTF8.GetBytes(Xml.OuterXml);
	}
}
