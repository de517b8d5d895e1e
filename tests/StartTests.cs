/*
 * Checks that a colour chosen by clicking a palette button survives a restart: the second start
 * shows that colour and marks the same button as selected.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PainterBeta.Tests
{
	public class StartTests
	{
		[Fact]
		public void SecondStartRestoresTheChosenColour()
		{
			Ui.Run(() =>
			{
				ParentForm mom = App.Start();
				Assert.Equal("Grandmommy's Finger Painter", mom.Text);
				RadioButton c3 = Ui.Get<RadioButton>(mom, "c3");
				c3.PerformClick();
				Color chosen = c3.BackColor;
				App.Stop(mom);

				// The colour has to be carried over between this stop and the next start.
				mom = App.Start();
				Assert.Equal(chosen.ToArgb(), mom.lblSelectedColorBackColor.ToArgb());
				Assert.Same(Ui.Get<RadioButton>(mom, "c3"), mom.selectedRadio);
				App.Stop(mom);
			});
		}
	}
}
