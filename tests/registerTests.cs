/*
 * Checks first-start registration against a local register server reached through the HTTP proxy
 * setting. A served request is saved as registered and the next start skips registering, while a
 * refused connection saves nothing. Dispose puts the process-wide default proxy back.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

public class registerTests : hostSession
{
	private readonly IWebProxy proxy = HttpClient.DefaultProxy;

	public override void Dispose()
	{
		HttpClient.DefaultProxy = proxy;
		base.Dispose();
	}

	[Fact]
	public void theFirstStartRegistersAndTheNextIsAlreadyRegistered()
	{
		var listener = registerServer.listen(0);
		Task.Run(() => registerServer.serve(listener, "YOUR_SECRET_KEY"));
		HttpClient.DefaultProxy = new WebProxy("http://" + listener.LocalEndpoint);
		run("wait 1");
		listener.Stop();
		Assert.Contains("register server: registered ", printed);
		Assert.Contains("Register is done", printed);
		Assert.Contains("isRegisteredOnline=1", File.ReadAllText("PlayerPrefs.txt"));
		restart();
		run("wait 1");
		Assert.Contains("Already Registered.", printed);
	}

	[Fact]
	public void aFailedRequestSavesNothing()
	{
		var closed = registerServer.listen(0);
		// Stopping the listener leaves its port closed, so the request through the proxy fails.
		closed.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://" + closed.LocalEndpoint);
		run("wait 1");
		Assert.DoesNotContain("Register is done", printed);
		Assert.DoesNotContain("isRegisteredOnline", File.ReadAllText("PlayerPrefs.txt"));
	}
}
