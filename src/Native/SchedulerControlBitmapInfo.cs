/*
 * Owns the drawing resources for a scheduler control: a main and an agenda buffered graphics, a
 * Bitmap with a Graphics drawn onto it, and a RenderBitmap. Each setter disposes the previous
 * object when a different one is assigned, so an assigned object becomes owned here. The main
 * buffer's device context is cached in GraphicsHdc by GetHdc and freed by ReleaseHdc. The copy
 * methods BitBlt from that context into the bitmap's context and leave the cache as they found it.
 * Dispose frees everything that is held.
 */
using System;
using System.Drawing;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Animation;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.DirectXPaint;

namespace DevExpress.XtraScheduler.Native {
    public class SchedulerControlBitmapInfo {
        private XtraBufferedGraphics agendaGraphics;
        private XtraBufferedGraphics graphics;
        private Bitmap bitmap;
        private RenderBitmap renderBitmap;

        public SchedulerControlBitmapInfo() {
            this.bitmap = null;
            this.BitmapGraphics = null;
        }

        public XtraBufferedGraphics AgendaGraphics {
            get { return agendaGraphics; }
            set {
                // The same-reference check keeps a reassignment from disposing the object being
                // assigned.
                if (AgendaGraphics == value)
                    return;
                XtraBufferedGraphics prev = AgendaGraphics;
                this.agendaGraphics = value;
                OnAgendaGraphicsChanged(prev);
            }
        }
        void OnAgendaGraphicsChanged(XtraBufferedGraphics prevGraphics) {
            if (prevGraphics != null)
                prevGraphics.Dispose();
            prevGraphics = null;
        }
        public XtraBufferedGraphics Graphics {
            get { return graphics; }
            set {
                if (Graphics == value)
                    return;
                XtraBufferedGraphics prev = Graphics;
                this.graphics = value;
                OnGraphicsChanged(prev);
            }
        }
        /// <summary>
        /// Zero means no handle is held. Any other value is a handle from Graphics.Graphics.GetHdc
        /// that has not yet been released.
        /// </summary>
        protected internal IntPtr GraphicsHdc { get; set; }
        protected virtual void OnGraphicsChanged(XtraBufferedGraphics prevGraphics) {
            if (prevGraphics != null) {
                // The old buffer's cached handle is released before that buffer is disposed. The
                // cache is cleared so the stale handle is never used with the new buffer.
                if (GraphicsHdc != IntPtr.Zero)
                    prevGraphics.Graphics.ReleaseHdc(GraphicsHdc);
                GraphicsHdc = IntPtr.Zero;
                prevGraphics.Dispose();
            }
        }
        public void ReleaseHdc() {
            if (GraphicsHdc != IntPtr.Zero)
                Graphics.Graphics.ReleaseHdc(GraphicsHdc);
            GraphicsHdc = IntPtr.Zero;
        }
        public IntPtr GetHdc() {
            // Repeated calls return the same cached handle, and one ReleaseHdc frees it. Graphics
            // must be non-null.
            if (GraphicsHdc == IntPtr.Zero)
                GraphicsHdc = Graphics.Graphics.GetHdc();
            return GraphicsHdc;
        }

        public Bitmap Bitmap {
            get { return this.bitmap; }
            set {
                if (Bitmap == value)
                    return;
                Bitmap prevBitmap = Bitmap;
                this.bitmap = value;
                OnBitmapChanged(prevBitmap);
            }
        }
        [System.CLSCompliant(false)]
        public RenderBitmap RenderBitmap {
            get { return this.renderBitmap; }
            set {
                if (renderBitmap == value)
                    return;
                RenderBitmap prevImage = renderBitmap;
                this.renderBitmap = value;
                OnRenderBitmapChanged(prevImage);
            }
        }

        void OnBitmapChanged(Bitmap prevBitmap) {
            if (prevBitmap != null) {
                // The Graphics over the old bitmap is disposed before the bitmap it draws on.
                if (BitmapGraphics != null) {
                    BitmapGraphics.Dispose();
                    BitmapGraphics = null;
                }
                prevBitmap.Dispose();
                prevBitmap = null;
            }
            if (Bitmap == null)
                return;
            // Creates the destination surface that CopyGraphicsToBitmap draws into. When Bitmap is
            // set to null, none is created.
            BitmapGraphics = System.Drawing.Graphics.FromImage(Bitmap);
        }

        private void OnRenderBitmapChanged(RenderBitmap prevImage) {
            if (prevImage != null) {
                prevImage.Dispose();
                prevImage = null;
            }
        }

        public Graphics BitmapGraphics { get; set; }

        public void Dispose() {
            if (BitmapGraphics != null) {
                BitmapGraphics.Dispose();
                BitmapGraphics = null;
            }
            if (bitmap != null) {
                bitmap.Dispose();
                bitmap = null;
            }
            if (renderBitmap != null) {
                renderBitmap.Dispose();
                renderBitmap = null;
            }            
            if (agendaGraphics != null) {
                agendaGraphics.Dispose();
                agendaGraphics = null;
            }
            if (Graphics != null) {
                // The cached context is released while its buffer is still alive.
                ReleaseHdc();
                Graphics.Dispose();
                Graphics = null;
            }
        }

        /// <summary>
        /// Size is set independently of the bitmap. AssignGraphics reads it for the buffer extent.
        /// </summary>
        public Size Size { get; set; }
        public int Width { get { return Size.Width; } }
        public int Height { get { return Size.Height; } }

        /// <summary>
        /// Copies rect from the same coordinates in the buffer to the bitmap; for example,
        /// (10,20,100,50) copies x 10 to 109 and y 20 to 69. A handle already held by the caller
        /// stays held; otherwise it is acquired here and released afterward.
        /// </summary>
        internal void CopyGraphicsToBitmap(Rectangle rect) {
            IntPtr dest = BitmapGraphics.GetHdc();
            bool releaseHdcForGraphics = false;
            if (GraphicsHdc == IntPtr.Zero) {
                GetHdc();
                releaseHdcForGraphics = true;
            }
            NativeMethods.BitBlt(dest, rect.X, rect.Y, rect.Width, rect.Height, GetHdc(), rect.X, rect.Y, (int)RasterOperationsCode.SRCCOPY);
            if (releaseHdcForGraphics)
                ReleaseHdc();
            BitmapGraphics.ReleaseHdc();
        }
        internal void CopyGraphicsToBitmap(AppointmentPaintHelper appointmentPaintHelper) {
            IntPtr dest = BitmapGraphics.GetHdc();
            bool releaseHdcForGraphics = false;
            if (GraphicsHdc == IntPtr.Zero) {
                GetHdc();
                releaseHdcForGraphics = true;
            }
            // Only the first DrawRectCount entries of DrawRects are copied, each to its own
            // position.
            for (int i = 0; i < appointmentPaintHelper.DrawRectCount; i++) {
                Rectangle rect = appointmentPaintHelper.DrawRects[i];
                NativeMethods.BitBlt(dest, rect.X, rect.Y, rect.Width, rect.Height, GetHdc(), rect.X, rect.Y, (int)RasterOperationsCode.SRCCOPY);
            }
            if (releaseHdcForGraphics)
                ReleaseHdc();
            BitmapGraphics.ReleaseHdc();
        }


        /// <summary>
        /// Copies src's top-left screen.Width by screen.Height area to (screen.X, screen.Y) in hdc.
        /// It uses src's own handle, not the GraphicsHdc cache.
        /// </summary>
        internal void Render(XtraBufferedGraphics src, IntPtr hdc, Rectangle screen) {
            IntPtr srcHdc = src.Graphics.GetHdc();
            NativeMethods.BitBlt(hdc, screen.X, screen.Y, screen.Width, screen.Height, srcHdc, 0, 0, (int)RasterOperationsCode.SRCCOPY);
            src.Graphics.ReleaseHdc();
        }

        public bool ShouldUpdateBitmap { get; set; }

        internal void UpdateBitmap() {
            // Returns early when no update is pending or no buffer exists. The flag is cleared
            // before the copy, so each request copies once.
            if (!ShouldUpdateBitmap || Graphics == null)
                return;
            ShouldUpdateBitmap = false;
            // Copies the whole bitmap area; an 800×600 bitmap copies the rectangle (0,0,800,600).
            // Bitmap must be non-null whenever Graphics is.
            CopyGraphicsToBitmap(new Rectangle(0, 0, Bitmap.Width, Bitmap.Height));
        }


        /// <summary>
        /// The source bitmap is cloned, and the setter disposes this object's previous bitmap. A
        /// new buffer is allocated from info's graphics at info.Size and filled from info's buffer.
        /// This object's own Size is not changed.
        /// </summary>
        internal void AssignGraphics(SchedulerControlBitmapInfo info) {
            if (info.Bitmap != null)
                this.Bitmap = (Bitmap)info.Bitmap.Clone();

            if (info.Graphics != null) {
                this.Graphics = XtraBufferedGraphicsManager.Current.Allocate(info.Graphics.Graphics, new Rectangle(0, 0, info.Size.Width, info.Size.Height));
                // GetHdc leaves the new buffer's handle cached in GraphicsHdc until ReleaseHdc is
                // called.
                this.Render(info.Graphics, this.GetHdc(), new Rectangle(0, 0, info.Size.Width, info.Size.Height));
            }
        }


    }
}
