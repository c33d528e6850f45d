using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraScheduler {
	/// <summary>
	/// Fills the flyout with its BackColor, has the band drawer, when one is set, draw the shown bands,
	/// then draws the subject and each shown row's text.
	/// </summary>
	public class AppointmentFlyoutControlPainter : BaseControlPainter {
		public override void Draw(Graphics graphics, BaseStyleControlViewInfo viewInfo) {
			AppointmentFlyoutControlViewInfo info = (AppointmentFlyoutControlViewInfo)viewInfo;
			AppointmentFlyoutControl control = info.OwnerControl;
			using (SolidBrush brush = new SolidBrush(control.BackColor))
				graphics.FillRectangle(brush, info.Bounds);
			IAppointmentBandDrawer drawer = control.AppointmentBandDrawer;
			if (drawer != null && control.ShowSubjectBand)
				drawer.DrawSubjectBand(graphics, info.SubjectBandBounds);
			if (drawer != null && control.ShowStatusBand)
				drawer.DrawStatusBand(graphics, info.StatusBandBounds);
			if (control.ShowSubjectBand)
				TextRenderer.DrawText(graphics, control.Subject, control.SubjectAppearance.Font, info.SubjectBandBounds, GetForeColor(control.SubjectAppearance, control), info.SubjectFormatFlags);
			foreach (KeyValuePair<string, Rectangle> row in info.Rows)
				TextRenderer.DrawText(graphics, row.Key, control.Appearance.Font, row.Value, GetForeColor(control.Appearance, control), TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
		}
		static Color GetForeColor(AppearanceObject appearance, Control control) {
			return appearance.ForeColor.IsEmpty ? control.ForeColor : appearance.ForeColor;
		}
	}
}
