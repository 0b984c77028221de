/*
 * Runs the HTML parser's custom editor through the host and drives it from a second thread. The
 * driver is created inside the runner's domain so it can reach the editor window there. It waits
 * for the window, acts on the form's UI thread and records what it sees. Finally it closes the
 * form, which lets the host command finish and the test compare the record with the host's log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using mshtml;
using Pass.HtmlEditor;
using QuarovioHost;
using Xunit;

namespace Tests
{
	public class HtmlEditorTests
	{
		/// <summary>
		/// Drives the editor window in the domain it lives in, as the host and a person would:
		/// reports token selections, clicks by coordinates, reads back what the editor shows.
		/// </summary>
		public class EditorDriver : MarshalByRefObject
		{
			/// <summary>
			/// Filled on the form's thread and read through Seen only after the run has returned.
			/// </summary>
			readonly StringBuilder m_seen = new StringBuilder();

			public string Seen
			{
				get { return m_seen.ToString(); }
			}

			/// <summary>
			/// Lists the segmentID of each div with a red border, comma-separated, to show which
			/// segment is framed.
			/// </summary>
			static string Framed(EditorForm form)
			{
				HTMLDocumentClass document = ((HtmlEditorControl)form.Child).HtmlDocument;
				var framed = ((IEnumerable<HTMLElement>)document.getElementsByTagName("div")).Where(e => (e.style.borderColor as string) == "red");
				return string.Join(",", framed.Select(e => e.getAttribute("segmentID", 0)));
			}

			public void Start(HostRunner runner)
			{
				new Thread(() =>
				{
					// Polls every 50 ms until the host has opened the editor, which happens only
					// once Host.Run below is underway.
					while (runner.EditorWindow == null)
					{
						Thread.Sleep(50);
					}
					EditorForm form = runner.EditorWindow;
					// Invoke runs the steps on the form's own thread, which the editor control and
					// its document need.
					form.Invoke((MethodInvoker)delegate
					{
						HTMLDocumentClass document = ((HtmlEditorControl)form.Child).HtmlDocument;
						m_seen.Append("page: " + ((HTMLElement)document.getElementsByTagName("body").Cast<HTMLElement>().First()).innerText.Trim() + "\n");
						form.SelectToken(2);
						m_seen.Append("token 2 frames " + Framed(form) + "\n");
						Rectangle segment = ((IEnumerable<HTMLElement>)document.getElementsByTagName("div")).First(e => (string)e.getAttribute("segmentID", 0) == "3").Bounds;
						// Clicks 10 pixels inside the left edge of segment 3, halfway down.
						form.ClickAt(segment.Left + 10, segment.Top + segment.Height / 2);
						m_seen.Append("click selects token " + form.SelectedToken + ", frames " + Framed(form) + "\n");
						// -1 clears the selection; the expected record shows that the frame on
						// segment 3 stays.
						form.SelectToken(-1);
						m_seen.Append("no token frames " + Framed(form) + "\n");
						// Closing the form ends the editor command, so Host.Run can return.
						form.Close();
					});
				}) { IsBackground = true }.Start();
			}
		}

		[Fact]
		public void TheCustomEditorShowsThePageFollowsTheSelectionAndSelectsOnClick()
		{
			string page = Host.TempFile("page.htm", "<html>\n<head><title>Shop</title></head>\n<body>\n<h1>Welcome to our shop</h1>\n"
				+ "<p>We sell <b>fresh</b> coffee.</p>\n<p>Open every day.</p>\n</body>\n</html>\n");
			string project = Host.TempFile("project.txt", "list 1033 1031\nWelcome to our shop\tWillkommen in unserem Laden\n"
				+ "We sell <b>fresh</b> coffee.\tWir verkaufen <b>frischen</b> Kaffee.\nOpen every day.\tJeden Tag offen.\n");
			HostRunner runner = HostRunner.Create();
			runner.Edition = 2;
			// CreateInstanceAndUnwrap returns a proxy to a driver that lives in the runner's
			// domain.
			EditorDriver driver = (EditorDriver)runner.Domain.CreateInstanceAndUnwrap(typeof(EditorDriver).Assembly.FullName, typeof(EditorDriver).FullName);
			driver.Start(runner);
			int rc;
			string output = Host.Run(runner, Host.TempFolder(), out rc, "editor", Host.AddIn("DnHtmlParser"), page, project);
			Assert.Equal(0, rc);
			Assert.Contains("CreateCustomEditor: 0\nEditorGetInfoData: 0\n", output);
			// The page body shows the project's translations, not the source text.
			Assert.Equal("page: Willkommen in unserem Laden\nWir verkaufen frischen Kaffee.\nJeden Tag offen.\n"
				+ "token 2 frames 2\nclick selects token 3, frames 3\nno token frames 3\n", driver.Seen.Replace("\r", ""));
			Assert.Contains("click at ", output);
			Assert.Contains("Select: token 3\n", output);
		}
	}
}
