/*
 * Tests the running site over HTTP on the local port, sharing one Site fixture and one cookie jar
 * across the requests of a single test. Each request gets a new HttpClient over that shared
 * CookieContainer, so cookies set by one response go with later requests and can be read back by
 * name. Post-backs resend the hidden fields scraped from an earlier page. The mail test reads the
 * site's captured output to see the message that was sent.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace csAdvancedFeatures.Tests
{
	public class PageTests : IClassFixture<Site>
	{
		private const string Root = "http://127.0.0.1:8080/";
		private Site site;
		/// <summary>
		/// xUnit makes a new class instance for each test, so cookies carry across the requests of
		/// one test but never between tests.
		/// </summary>
		private CookieContainer cookies = new CookieContainer();

		public PageTests(Site site)
		{
			this.site = site;
		}

		private HttpClient Browser(string userAgent)
		{
			// A new handler per call is fine because all client state worth keeping lives in the
			// shared container.
			HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = cookies });
			client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", userAgent);
			return client;
		}

		private string Get(string page, string userAgent = "curl")
		{
			// GetStringAsync throws on a non-success status, so a failing page fails the test
			// here.
			return Browser(userAgent).GetStringAsync(Root + page).Result;
		}

		// Posts the page back with its own hidden fields and the given ones.
		private string PostBack(string page, string html, Dictionary<string, string> fields)
		{
			// Expects the attributes in the order type, name, id, value; TryAdd lets a caller's
			// value win over a hidden field of the same name, such as __EVENTTARGET. The caller's
			// dictionary is filled in place.
			foreach (Match hidden in Regex.Matches(html, "type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
				fields.TryAdd(hidden.Groups[1].Value, hidden.Groups[2].Value);
			// Unlike Get, the status is not checked, so the body of an error response is returned
			// as well.
			return Browser("curl").PostAsync(Root + page, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
		}

		private string Cookie(string name)
		{
			// Null when the site has not set that cookie.
			return cookies.GetCookies(new Uri(Root))[name]?.Value;
		}

		[Fact]
		public void StartPageSendsInternetExplorerOnAndTellsOthersWhatTheyLack()
		{
			string ie = Get("WebForm1.aspx", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)");
			Assert.Contains("<script>window.navigate('frameset.htm')</script>", ie);

			string other = Get("WebForm1.aspx");
			Assert.Contains("does not accept cookies", other);
			Assert.Contains("does not support scripts", other);
			Assert.Contains("does not support VBScript", other);
			Assert.DoesNotContain("<script>", other);
		}

		[Fact]
		public void BackgroundKeepsTheChosenColourInACookie()
		{
			string first = Get("Background.aspx");
			Assert.Equal("0", Cookie("BackgroundColor"));
			Assert.Contains("bgcolor=\"White\"", first);

			// Naming the drop-down in __EVENTTARGET makes ASP.NET treat the post as that control's
			// change event.
			string chosen = PostBack("Background.aspx", first, new Dictionary<string, string> { ["__EVENTTARGET"] = "drpBackground", ["drpBackground"] = "LightBlue" });
			Assert.Contains("bgcolor=\"LightBlue\"", chosen);
			Assert.Equal("2", Cookie("BackgroundColor"));

			// This GET posts no form, so the colour can only come from the cookie kept by the
			// post-back.
			string later = Get("Background.aspx");
			Assert.Contains("bgcolor=\"LightBlue\"", later);
			Assert.Contains("selected=\"selected\" value=\"LightBlue\"", later);
		}

		[Fact]
		public void MailSendsTheMessageAndRemembersTheSender()
		{
			string sent = PostBack("Mail.aspx", Get("Mail.aspx"), new Dictionary<string, string>
			{
				["txtFrom"] = "ann@example.org", ["txtTo"] = "bob@example.org",
				["txtSubject"] = "Lunch", ["txtMessage"] = "At noon?", ["butSend"] = "Send"
			});
			Assert.Contains("Message sent.", sent);
			// An empty To box has no value attribute, which shows the recipient and subject were
			// cleared after sending.
			Assert.Contains("name=\"txtTo\" id=\"txtTo\" />", sent);
			Assert.Contains("name=\"txtSubject\" id=\"txtSubject\" />", sent);
			Assert.Equal("ann@example.org", Cookie("From"));
			// Polls up to 50 times at 100 ms, about five seconds, since the message may reach the
			// site's output after the response.
			for (int i = 0; i < 50 && !site.Output.Contains("At noon?"); i++)
				Thread.Sleep(100);
			Assert.Contains("Subject: Lunch", site.Output);
			Assert.Contains("At noon?", site.Output);

			// A fresh GET fills the sender from the From cookie.
			Assert.Contains("value=\"ann@example.org\"", Get("Mail.aspx"));
		}

		[Fact]
		public void MailSendsNothingWithoutASenderAndKeepsTheMessageWhenSendingFails()
		{
			string missing = PostBack("Mail.aspx", Get("Mail.aspx"), new Dictionary<string, string> { ["txtTo"] = "bob@example.org", ["butSend"] = "Send" });
			Assert.Contains("Enter the sender's address.", missing);
			Assert.DoesNotContain("<p>Message", missing);

			string failed = PostBack("Mail.aspx", Get("Mail.aspx"), new Dictionary<string, string>
			{
				["txtFrom"] = "ann@example.org", ["txtTo"] = "bob", ["txtSubject"] = "Dinner", ["butSend"] = "Send"
			});
			Assert.Contains("Message not sent: Invalid e-mail address", failed);
			// The subject survives a failed send, so the user need not retype it.
			Assert.Contains("value=\"Dinner\"", failed);
		}
	}
}
