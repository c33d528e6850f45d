using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraScheduler;

namespace Example {
	/// <summary>
	/// Colours the subject band and the status band of the flyout.
	/// </summary>
	class BandDrawer : IAppointmentBandDrawer {
		public void DrawSubjectBand(Graphics graphics, Rectangle bounds) {
			graphics.FillRectangle(Brushes.LightSteelBlue, bounds);
		}
		public void DrawStatusBand(Graphics graphics, Rectangle bounds) {
			graphics.FillRectangle(Brushes.SeaGreen, bounds);
		}
	}

	static class Program {
		[STAThread]
		static void Main() {
			AppointmentFlyoutControl flyout = new AppointmentFlyoutControl {
				Location = new Point(20, 20), Width = 260, SubjectAutoHeight = true,
				Subject = "Quarterly planning with the whole product team",
				StartDateText = "12/14/2026", StartTimeText = "10:00 AM",
				EndDateText = "12/14/2026", EndTimeText = "11:30 AM",
				ShowLocationField = true, LocationText = "Room 4, second floor",
				ShowReminderField = true, ReminderText = "15 minutes before",
				AppointmentBandDrawer = new BandDrawer()
			};
			flyout.SubjectAppearance.Font = new Font(flyout.Appearance.Font, FontStyle.Bold);
			Form form = new Form { Text = "Appointment flyout", ClientSize = new Size(300, flyout.Height + 40) };
			form.Controls.Add(flyout);
			Application.Run(form);
		}
	}
}
