using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraScheduler.Drawing {
    /// <summary>
    /// The rectangles where appointments were drawn, filled by the caller that draws them.
    /// </summary>
    public class AppointmentPaintHelper {
        readonly List<Rectangle> drawRects = new List<Rectangle>();

        public List<Rectangle> DrawRects { get { return drawRects; } }
        public int DrawRectCount { get { return drawRects.Count; } }
    }
}
