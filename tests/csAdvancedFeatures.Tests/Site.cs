/*
 * Test fixture that runs the site from the repository root and blocks in its constructor until the
 * start page answers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace csAdvancedFeatures.Tests
{
	/// <summary>
	/// Starts the site with the start command, keeps what it prints and kills it with its whole process tree.
	/// </summary>
	public class Site : IDisposable
	{
		private Process start = new Process();
		private StringBuilder output = new StringBuilder();

		public Site()
		{
			start.StartInfo = new ProcessStartInfo("bash", "start")
			{
				WorkingDirectory = Path.Combine(AppContext.BaseDirectory, "../../../../.."),
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			// Output and error events can arrive on different threads, and Output reads under the
			// same lock.
			DataReceivedEventHandler keep = (sender, e) => { lock (output) output.AppendLine(e.Data); };
			start.OutputDataReceived += keep;
			start.ErrorDataReceived += keep;
			start.Start();
			start.BeginOutputReadLine();
			start.BeginErrorReadLine();
			for (int i = 0; ; i++)
			{
				try
				{
					new HttpClient().GetAsync("http://127.0.0.1:8080/WebForm1.aspx").Result.EnsureSuccessStatusCode();
					return;
				}
				catch (Exception) when (i < 180 && !start.HasExited)
				{
					Thread.Sleep(1000);
				}
			}
		}

		public string Output
		{
			get { lock (output) return output.ToString(); }
		}

		public void Dispose()
		{
			start.Kill(true);
		}
	}
}
