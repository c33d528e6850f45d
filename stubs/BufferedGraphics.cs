// Stand-in for the outside drawing library's off-screen buffers, render bitmap and BitBlt.
// How BitBlt works here: under Mono, Graphics.GetHdc() returns the same handle every time for one
// Graphics, and Graphics.FromHdc(handle), while the handle is held, opens a new Graphics on the same
// bitmap or window, so drawing through it with CompositingMode.SourceCopy lands there. A handle
// does not give back its pixels, so BitBlt reads the source from the buffers that
// XtraBufferedGraphicsManager allocated, each found by its Graphics' handle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Drawing {
    /// <summary>
    /// An off-screen buffer of the allocated size; its Graphics draws into it.
    /// </summary>
    public class XtraBufferedGraphics : IDisposable {
        static readonly Dictionary<IntPtr, XtraBufferedGraphics> buffers = new Dictionary<IntPtr, XtraBufferedGraphics>();
        Bitmap bitmap;
        readonly IntPtr hdc;

        internal XtraBufferedGraphics(Rectangle bounds) {
            this.bitmap = new Bitmap(bounds.Width, bounds.Height);
            Graphics = Graphics.FromImage(bitmap);
            this.hdc = Graphics.GetHdc();
            Graphics.ReleaseHdc(hdc);
            buffers[hdc] = this;
            Graphics.TranslateTransform(-bounds.X, -bounds.Y);
        }

        /// <summary>
        /// Null once the buffer is disposed.
        /// </summary>
        public Graphics Graphics { get; private set; }

        internal static Bitmap FindBitmap(IntPtr hdc) {
            XtraBufferedGraphics buffer;
            return buffers.TryGetValue(hdc, out buffer) ? buffer.bitmap : null;
        }

        public void Dispose() {
            if (Graphics == null)
                return;
            buffers.Remove(hdc);
            Graphics.Dispose();
            Graphics = null;
            bitmap.Dispose();
            bitmap = null;
        }
    }

    public class XtraBufferedGraphicsManager {
        static readonly XtraBufferedGraphicsManager current = new XtraBufferedGraphicsManager();
        public static XtraBufferedGraphicsManager Current { get { return current; } }

        public XtraBufferedGraphics Allocate(Graphics target, Rectangle bounds) {
            return new XtraBufferedGraphics(bounds);
        }
    }
}

namespace DevExpress.Utils.Drawing.Helpers {
    public enum RasterOperationsCode {
        SRCCOPY = 0x00CC0020
    }

    public static class NativeMethods {
        /// <summary>
        /// Copies a rectangle of pixels from a buffer's device context to another device context.
        /// Returns false for a source that is no allocated buffer, or another operation than SRCCOPY.
        /// </summary>
        public static bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop) {
            Bitmap source = XtraBufferedGraphics.FindBitmap(hdcSrc);
            if (source == null || dwRop != (int)RasterOperationsCode.SRCCOPY)
                return false;
            using (Graphics dest = Graphics.FromHdc(hdcDest)) {
                dest.CompositingMode = CompositingMode.SourceCopy;
                dest.DrawImage(source, new Rectangle(nXDest, nYDest, nWidth, nHeight), new Rectangle(nXSrc, nYSrc, nWidth, nHeight), GraphicsUnit.Pixel);
            }
            return true;
        }
    }
}

namespace DevExpress.Utils.DirectXPaint {
    /// <summary>
    /// An image of a given size; Image is null once it is disposed.
    /// </summary>
    public class RenderBitmap : IDisposable {
        public RenderBitmap(Size size) {
            Image = new Bitmap(size.Width, size.Height);
        }

        public Bitmap Image { get; private set; }

        public void Dispose() {
            if (Image == null)
                return;
            Image.Dispose();
            Image = null;
        }
    }
}
