using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	[Collection("client")]
	public class ClientTests
	{
		[Fact]
		public void StartPanelSlidesInAndClosingEndsTheProgram()
		{
			using (var host = new ClientHost())
			{
				Assert.True(host.Field<Timer>("timer1").Enabled);
				Assert.Contains("127.0.0.1", host.Field<ComboBox>("comboBoxIP").Items.Cast<object>().Select(o => o.ToString()));
				Assert.True(host.WaitUntil(c => c.Step > 60 && c.Visible), "the start panel slides in as the timer ticks");
				Assert.True(host.Get(c => host.Field<Panel>("panel1").Visible && host.Field<Button>("cmd_StartPanelCont").Visible));
				host.Do(c => c.Close());
				// Ends joins the UI thread for up to ten seconds.
				Assert.True(host.Ends(10), "closing the window ends the program");
			}
		}
	}
}
