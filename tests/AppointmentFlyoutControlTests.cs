using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	public class AppointmentFlyoutControlTests {
		class BandDrawer : IAppointmentBandDrawer {
			public readonly List<string> Calls = new List<string>();
			public void DrawSubjectBand(Graphics graphics, Rectangle bounds) {
				Calls.Add("subject " + bounds);
				graphics.FillRectangle(Brushes.LightSkyBlue, bounds);
			}
			public void DrawStatusBand(Graphics graphics, Rectangle bounds) {
				Calls.Add("status " + bounds);
				graphics.FillRectangle(Brushes.LightPink, bounds);
			}
		}

		static Bitmap Paint(AppointmentFlyoutControl flyout) {
			using (Form form = new Form()) {
				form.Controls.Add(flyout);
				form.Show();
				Application.DoEvents();
				Bitmap bitmap = new Bitmap(flyout.Width, flyout.Height);
				flyout.DrawToBitmap(bitmap, new Rectangle(Point.Empty, flyout.Size));
				form.Controls.Remove(flyout);
				return bitmap;
			}
		}

		static int CountPixels(Bitmap bitmap, Rectangle bounds, Func<Color, bool> match) {
			int count = 0;
			for (int x = bounds.Left; x < bounds.Right; x++)
				for (int y = bounds.Top; y < bounds.Bottom; y++)
					if (match(bitmap.GetPixel(x, y)))
						count++;
			return count;
		}

		static Func<Color, bool> Is(Color color) {
			return pixel => pixel.ToArgb() == color.ToArgb();
		}

		static bool IsDark(Color pixel) {
			return pixel.GetBrightness() < 0.3;
		}

		[Fact]
		public void PaintsTheSubjectTheShownRowsAndTheBands() {
			BandDrawer drawer = new BandDrawer();
			AppointmentFlyoutControl flyout = new AppointmentFlyoutControl {
				Width = 300, Subject = "Team meeting", StartDateText = "12/14/2026", StartTimeText = "10:00",
				EndDateText = "12/14/2026", EndTimeText = "11:00", ShowLocationField = true, LocationText = "Room 4",
				ShowReminderField = true, ReminderText = "15 minutes", AppointmentBandDrawer = drawer
			};
			flyout.SubjectAppearance.ForeColor = Color.Red;
			using (flyout)
			using (Bitmap bitmap = Paint(flyout)) {
				AppointmentFlyoutControlViewInfo info = flyout.ViewInfo;
				Assert.Equal(new[] { "subject " + info.SubjectBandBounds, "status " + info.StatusBandBounds }, drawer.Calls.Distinct());
				Assert.True(CountPixels(bitmap, info.SubjectBandBounds, Is(Color.LightSkyBlue)) > 0);
				Assert.True(CountPixels(bitmap, info.SubjectBandBounds, Is(Color.Red)) > 0);
				Assert.Equal(info.StatusBandBounds.Width * info.StatusBandBounds.Height, CountPixels(bitmap, info.StatusBandBounds, Is(Color.LightPink)));
				Assert.Equal(new[] { "12/14/2026 10:00", "12/14/2026 11:00", "Room 4", "15 minutes" }, info.Rows.Select(row => row.Key));
				foreach (KeyValuePair<string, Rectangle> row in info.Rows)
					Assert.True(CountPixels(bitmap, row.Value, IsDark) > 0, row.Key);

				flyout.AppointmentBandDrawer = null;
				drawer.Calls.Clear();
				using (Bitmap plain = Paint(flyout)) {
					Assert.Empty(drawer.Calls);
					Assert.Equal(0, CountPixels(plain, info.SubjectBandBounds, Is(Color.LightSkyBlue)));
					Assert.True(CountPixels(plain, info.SubjectBandBounds, Is(Color.Red)) > 0);
					foreach (KeyValuePair<string, Rectangle> row in info.Rows)
						Assert.True(CountPixels(plain, row.Value, IsDark) > 0, row.Key);
				}
			}
		}

		[Fact]
		public void HeightFollowsTheShownContentOnly() {
			using (AppointmentFlyoutControl flyout = new AppointmentFlyoutControl { Width = 120 }) {
				int rowHeight = flyout.Appearance.Font.Height;
				int initial = flyout.Height;
				Assert.Equal(flyout.CalcBestHeight(), initial);
				flyout.Subject = "A subject long enough to wrap over several lines of a narrow flyout";
				Assert.Equal(initial, flyout.Height);

				flyout.SubjectAutoHeight = true;
				int wrapped = flyout.Height;
				Assert.True(wrapped > initial + rowHeight);
				flyout.Subject = "Short";
				int single = flyout.Height;
				Assert.True(single < wrapped);

				flyout.ShowLocationField = true;
				flyout.ShowReminderField = true;
				Assert.Equal(single + 2 * rowHeight, flyout.Height);
				flyout.ShowStartDateField = false;
				flyout.ShowEndDateField = false;
				Assert.Equal(single, flyout.Height);
				int subjectBand = flyout.ViewInfo.SubjectBandBounds.Height;
				flyout.ShowSubjectBand = false;
				Assert.Equal(single - subjectBand, flyout.Height);

				int fitted = flyout.Height;
				flyout.LocationText = "Room 4";
				flyout.StartDateText = "12/14/2026";
				flyout.ShowStatusBand = false;
				Assert.Equal(fitted, flyout.Height);
				flyout.Height = 500;
				Assert.Equal(fitted, flyout.Height);
			}
		}

		[Fact]
		public void BackColorFollowsTheAppearanceElseTheDefault() {
			using (AppointmentFlyoutControl flyout = new AppointmentFlyoutControl()) {
				Assert.Equal(SystemColors.Control, flyout.BackColor);
				flyout.Appearance.BackColor = Color.Red;
				Assert.Equal(Color.Red, flyout.BackColor);
				AppearanceObject other = new AppearanceObject { BackColor = Color.Green, ForeColor = Color.White };
				flyout.ControlAppearance = other;
				Assert.Equal(Color.Green, flyout.BackColor);
				Assert.Equal(Color.White, flyout.Appearance.ForeColor);
				Assert.NotSame(other, flyout.Appearance);
			}
			using (AppointmentFlyoutControl flyout = new AppointmentFlyoutControl()) {
				flyout.LookAndFeel.SkinName = "Flyout test skin";
				flyout.LookAndFeel.ActiveStyle = ActiveLookAndFeelStyle.Skin;
				CommonSkins.GetSkin(flyout.LookAndFeel)[CommonSkins.SkinGroupPanelNoBorder].BackColor = Color.Teal;
				Assert.Equal(Color.Teal, flyout.BackColor);
			}
		}
	}
}
