using System.Drawing;

namespace DevExpress.XtraScheduler {
	/// <summary>
	/// Draws the backgrounds of the flyout's subject band and status band, each in its bounds.
	/// </summary>
	public interface IAppointmentBandDrawer {
		void DrawSubjectBand(Graphics graphics, Rectangle bounds);
		void DrawStatusBand(Graphics graphics, Rectangle bounds);
	}
}
