using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraScheduler {
	/// <summary>
	/// Lays the flyout out from top to bottom inside a fixed padding: the subject band, then one row
	/// for each shown field. The status band is a strip down the left edge that adds no height.
	/// </summary>
	public class AppointmentFlyoutControlViewInfo : BaseStyleControlViewInfo {
		internal const int ContentPadding = 8;
		internal const int StatusBandWidth = 4;
		readonly List<KeyValuePair<string, Rectangle>> rows = new List<KeyValuePair<string, Rectangle>>();
		int bestHeight;
		public AppointmentFlyoutControlViewInfo(AppointmentFlyoutControl owner) : base(owner) {
		}
		public new AppointmentFlyoutControl OwnerControl { get { return (AppointmentFlyoutControl)base.OwnerControl; } }
		public Rectangle SubjectBandBounds { get; private set; }
		public Rectangle StatusBandBounds { get; private set; }
		/// <summary>
		/// The text and bounds of each shown field's row.
		/// </summary>
		public IList<KeyValuePair<string, Rectangle>> Rows { get { return rows; } }
		public TextFormatFlags SubjectFormatFlags {
			get { return OwnerControl.SubjectAutoHeight ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis; }
		}
		public override void CalcViewInfo(Rectangle bounds) {
			base.CalcViewInfo(bounds);
			AppointmentFlyoutControl control = OwnerControl;
			int left = bounds.Left + ContentPadding;
			int width = bounds.Width - 2 * ContentPadding;
			int top = bounds.Top + ContentPadding;
			StatusBandBounds = new Rectangle(bounds.Left, bounds.Top, StatusBandWidth, bounds.Height);
			SubjectBandBounds = Rectangle.Empty;
			if (control.ShowSubjectBand) {
				Font font = control.SubjectAppearance.Font;
				int height = font.Height;
				if (control.SubjectAutoHeight)
					height = Math.Max(height, TextRenderer.MeasureText(control.Subject, font, new Size(width, int.MaxValue), SubjectFormatFlags).Height);
				SubjectBandBounds = new Rectangle(left, top, width, height);
				top += height;
			}
			rows.Clear();
			int rowHeight = control.Appearance.Font.Height;
			if (control.ShowStartDateField)
				AddRow(control.StartDateText + " " + control.StartTimeText, left, width, rowHeight, ref top);
			if (control.ShowEndDateField)
				AddRow(control.EndDateText + " " + control.EndTimeText, left, width, rowHeight, ref top);
			if (control.ShowLocationField)
				AddRow(control.LocationText, left, width, rowHeight, ref top);
			if (control.ShowReminderField)
				AddRow(control.ReminderText, left, width, rowHeight, ref top);
			this.bestHeight = top + ContentPadding - bounds.Top;
		}
		void AddRow(string text, int left, int width, int height, ref int top) {
			rows.Add(new KeyValuePair<string, Rectangle>(text, new Rectangle(left, top, width, height)));
			top += height;
		}
		/// <summary>
		/// The height that holds exactly what is shown, at the owner's current width.
		/// </summary>
		public int CalcBestHeight() {
			CalcViewInfo(new Rectangle(Point.Empty, OwnerControl.ClientSize));
			return this.bestHeight;
		}
	}
}
