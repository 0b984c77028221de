using System;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// Answers the next dialog that opens in the domain it lives in, as a person would: sets the
	/// named controls, then clicks the named button.
	/// </summary>
	public class DialogAnswer : MarshalByRefObject
	{
		public static void Start(QuarovioHost.HostRunner runner, string button, params object[] nameValuePairs)
		{
			DialogAnswer answer = (DialogAnswer)runner.Domain.CreateInstanceAndUnwrap(typeof(DialogAnswer).Assembly.FullName, typeof(DialogAnswer).FullName);
			answer.Answer(button, nameValuePairs);
		}

		public void Answer(string button, object[] nameValuePairs)
		{
			new Thread(() =>
			{
				Form form = null;
				for (int i = 0; i < 200 && form == null; i++)
				{
					Thread.Sleep(50);
					form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
				}
				form.Invoke((MethodInvoker)delegate
				{
					for (int i = 0; i < nameValuePairs.Length; i += 2)
					{
						Control control = form.Controls.Find((string)nameValuePairs[i], true)[0];
						if (control is CheckBox)
						{
							((CheckBox)control).Checked = (bool)nameValuePairs[i + 1];
						}
						else
						{
							((NumericUpDown)control).Value = (int)nameValuePairs[i + 1];
						}
					}
					((Button)form.Controls.Find(button, true)[0]).PerformClick();
				});
			}) { IsBackground = true }.Start();
		}
	}
}
