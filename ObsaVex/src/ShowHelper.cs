/*
 * Shows forms centred over their owner. For forms shown through ShowCenterOwnerFirstTime, a close
 * by the user becomes a hide, so the same instance can be shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ObsaVex
{
	public class ShowHelper
	{
		public static void ShowCenterOwner(Form toShow)
		{
			if (toShow.Owner != null)
			{
				toShow.StartPosition = FormStartPosition.Manual;
				// Example: an owner at (100, 50) sized 800 x 600 and a 400 x 300 form put the form
				// at (300, 200).
				toShow.Location = new Point(toShow.Owner.Location.X + (toShow.Owner.Width - toShow.Width) / 2, toShow.Owner.Location.Y + (toShow.Owner.Height - toShow.Height) / 2);
			}
			else
			{
				toShow.StartPosition = FormStartPosition.CenterScreen;
			}

			toShow.Show();
			toShow.BringToFront();
		}

		private static List<Form> shownForms = new List<Form>();

		public static void ShowCenterOwnerFirstTime(Form toShow)
		{
			// A form seen before is shown where it was left, without recentring.
			if (shownForms.Contains(toShow))
			{
				toShow.Show();
				toShow.BringToFront();
				return;
			}

			shownForms.Add(toShow);
			toShow.FormClosing += new FormClosingEventHandler(toShow_FormClosing);
			toShow.FormClosed += new FormClosedEventHandler(toShow_FormClosed);
			ShowCenterOwner(toShow);
		}

		static void toShow_FormClosing(object sender, FormClosingEventArgs e)
		{
			Form form = sender as Form;
			// Other close reasons go ahead, and FormClosed then drops the form from the list.
			if (shownForms.Contains(form) && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				form.Hide();
			}
		}

		static void toShow_FormClosed(object sender, FormClosedEventArgs e)
		{
			Form form = sender as Form;
			if (shownForms.Contains(form))
			{
				shownForms.Remove(form);
			}
		}
	}
}
