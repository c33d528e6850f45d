/*
 * Exercises how SchedulerControlBitmapInfo owns and frees its buffered graphics, bitmap, render
 * bitmap and device-context handle, and how it copies buffer pixels into its bitmap or onto
 * another surface. The helpers build a 20x20 buffer filled with one color, and an info whose
 * buffer is red while its bitmap is blue, so a pixel that reads red after a copy came from the
 * buffer and one still blue was left alone. Each test sets values, calls one of the copy, update,
 * render or dispose methods, then checks pixels, nulls or disposal.
 */
using System;
using System.Drawing;
using DevExpress.Utils.DirectXPaint;
using DevExpress.Utils.Drawing;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Native;
using Xunit;

namespace Tests {
    public class SchedulerControlBitmapInfoTests {
        /// <summary>
        /// Allocates a 20x20 buffer compatible with a throwaway 1x1 bitmap's Graphics, which is
        /// disposed before return; the tests go on drawing on buffer.Graphics, so they rely on it
        /// staying usable after that.
        /// </summary>
        static XtraBufferedGraphics Buffer(Color color) {
            using (Bitmap target = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(target)) {
                XtraBufferedGraphics buffer = XtraBufferedGraphicsManager.Current.Allocate(graphics, new Rectangle(0, 0, 20, 20));
                buffer.Graphics.Clear(color);
                return buffer;
            }
        }

        static SchedulerControlBitmapInfo RedBufferOverBlueBitmap() {
            // Both surfaces are 20x20 so whole-buffer copies cover the bitmap exactly.
            SchedulerControlBitmapInfo info = new SchedulerControlBitmapInfo { Graphics = Buffer(Color.Red), Bitmap = new Bitmap(20, 20), Size = new Size(20, 20) };
            info.BitmapGraphics.Clear(Color.Blue);
            return info;
        }

        static bool IsDisposed(Image image) {
            // Reading Width on a disposed GDI+ image throws, so any exception here is taken as
            // disposal.
            return Record.Exception(() => image.Width) != null;
        }

        static void AssertColor(Color expected, Bitmap bitmap, int x, int y) {
            // Compares ARGB integers because Color equality also compares names, so Color.Red
            // would not equal a color read back by GetPixel.
            Assert.Equal(expected.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void NewValuesDisposeTheOnesTheyReplace() {
            SchedulerControlBitmapInfo info = new SchedulerControlBitmapInfo();
            XtraBufferedGraphics graphics = Buffer(Color.Red), agenda = Buffer(Color.Red);
            RenderBitmap render = new RenderBitmap(new Size(4, 4));
            Bitmap bitmap = new Bitmap(4, 4);
            info.Graphics = graphics;
            info.AgendaGraphics = agenda;
            info.RenderBitmap = render;
            info.Bitmap = bitmap;
            Graphics bitmapGraphics = info.BitmapGraphics;

            // Reassigning the very same instances must not dispose them, and BitmapGraphics must
            // stay the same object.
            info.Graphics = graphics;
            info.AgendaGraphics = agenda;
            info.RenderBitmap = render;
            info.Bitmap = bitmap;
            Assert.NotNull(graphics.Graphics);
            Assert.NotNull(agenda.Graphics);
            Assert.NotNull(render.Image);
            Assert.False(IsDisposed(bitmap));
            Assert.Same(bitmapGraphics, info.BitmapGraphics);

            // Fresh instances replace the old ones, which must then be disposed: both buffers lose
            // their Graphics, the render bitmap loses its Image, the old bitmap is unusable, and a
            // new BitmapGraphics is made for the new bitmap.
            info.Graphics = Buffer(Color.Red);
            info.AgendaGraphics = Buffer(Color.Red);
            info.RenderBitmap = new RenderBitmap(new Size(4, 4));
            info.Bitmap = new Bitmap(4, 4);
            Assert.Null(graphics.Graphics);
            Assert.Null(agenda.Graphics);
            Assert.Null(render.Image);
            Assert.True(IsDisposed(bitmap));
            // ThrowsAny accepts ArgumentException or a subtype from the disposed Graphics.
            Assert.ThrowsAny<ArgumentException>(() => bitmapGraphics.Clear(Color.Red));
            Assert.NotSame(bitmapGraphics, info.BitmapGraphics);
            info.BitmapGraphics.Clear(Color.Red);
        }

        [Fact]
        public void GetHdcIsCachedUntilReleasedOrGraphicsReplaced() {
            SchedulerControlBitmapInfo info = new SchedulerControlBitmapInfo { Graphics = Buffer(Color.Red) };
            XtraBufferedGraphics first = info.Graphics;
            IntPtr hdc = info.GetHdc();
            Assert.NotEqual(IntPtr.Zero, hdc);
            // The handle is cached: a second call returns the same value until ReleaseHdc zeroes
            // GraphicsHdc.
            Assert.Equal(hdc, info.GetHdc());
            info.ReleaseHdc();
            Assert.Equal(IntPtr.Zero, info.GraphicsHdc);
            // GDI+ refuses to draw on a Graphics whose HDC is held, so this succeeding shows the
            // handle was really released.
            first.Graphics.Clear(Color.Blue);

            // Replacing Graphics while a handle is held must release it before disposing the old
            // buffer; a new handle then comes from the new buffer.
            info.GetHdc();
            info.Graphics = Buffer(Color.Red);
            Assert.Equal(IntPtr.Zero, info.GraphicsHdc);
            Assert.Null(first.Graphics);
            Assert.NotEqual(IntPtr.Zero, info.GetHdc());
        }

        [Fact]
        public void DisposeFreesWhatTheInfoOwns() {
            SchedulerControlBitmapInfo info = RedBufferOverBlueBitmap();
            XtraBufferedGraphics graphics = info.Graphics;
            Bitmap bitmap = info.Bitmap;
            RenderBitmap render = new RenderBitmap(new Size(4, 4));
            info.RenderBitmap = render;
            XtraBufferedGraphics agenda = Buffer(Color.Red);
            info.AgendaGraphics = agenda;
            // A held handle is included so Dispose is seen to release it as well.
            info.GetHdc();

            info.Dispose();

            Assert.Null(info.Graphics);
            Assert.Null(info.Bitmap);
            Assert.Null(info.BitmapGraphics);
            Assert.Null(info.RenderBitmap);
            Assert.Null(graphics.Graphics);
            Assert.Null(render.Image);
            Assert.True(IsDisposed(bitmap));
            Assert.Null(info.AgendaGraphics);
            Assert.Null(agenda.Graphics);
            Assert.Equal(IntPtr.Zero, info.GraphicsHdc);
        }

        [Fact]
        public void CopyGraphicsToBitmapCopiesTheRectangleInPlace() {
            SchedulerControlBitmapInfo info = RedBufferOverBlueBitmap();

            // The rectangle (5,5,4,4) covers pixels 5 to 8, so (5,5) and (8,8) turn red while
            // (4,4) and (9,9) just outside stay blue, and no handle is left held.
            info.CopyGraphicsToBitmap(new Rectangle(5, 5, 4, 4));

            AssertColor(Color.Red, info.Bitmap, 5, 5);
            AssertColor(Color.Red, info.Bitmap, 8, 8);
            AssertColor(Color.Blue, info.Bitmap, 4, 4);
            AssertColor(Color.Blue, info.Bitmap, 9, 9);
            Assert.Equal(IntPtr.Zero, info.GraphicsHdc);
        }

        [Fact]
        public void CopyGraphicsToBitmapCopiesThePaintHelpersRectanglesAndKeepsAHeldHdc() {
            SchedulerControlBitmapInfo info = RedBufferOverBlueBitmap();
            AppointmentPaintHelper helper = new AppointmentPaintHelper();
            helper.DrawRects.Add(new Rectangle(0, 0, 2, 2));
            helper.DrawRects.Add(new Rectangle(10, 10, 2, 2));
            // Taken before the copy so the test can check the same handle is still held
            // afterwards.
            IntPtr hdc = info.GetHdc();

            // Each of the helper's DrawRects is copied: (1,1) lies in the first, (11,11) in the
            // second, and (5,5) between them stays blue.
            info.CopyGraphicsToBitmap(helper);

            AssertColor(Color.Red, info.Bitmap, 1, 1);
            AssertColor(Color.Red, info.Bitmap, 11, 11);
            AssertColor(Color.Blue, info.Bitmap, 5, 5);
            Assert.Equal(hdc, info.GraphicsHdc);
        }

        [Fact]
        public void UpdateBitmapCopiesOnceForEachRequest() {
            SchedulerControlBitmapInfo info = RedBufferOverBlueBitmap();
            // With ShouldUpdateBitmap unset nothing is copied.
            info.UpdateBitmap();
            AssertColor(Color.Blue, info.Bitmap, 0, 0);

            // Setting the flag copies the whole 20x20 buffer, corners (0,0) and (19,19) included,
            // and clears the flag.
            info.ShouldUpdateBitmap = true;
            info.UpdateBitmap();
            AssertColor(Color.Red, info.Bitmap, 0, 0);
            AssertColor(Color.Red, info.Bitmap, 19, 19);
            Assert.False(info.ShouldUpdateBitmap);

            // Once the flag is cleared, later buffer changes reach the bitmap only on a new
            // request.
            info.Graphics.Graphics.Clear(Color.Green);
            info.UpdateBitmap();
            AssertColor(Color.Red, info.Bitmap, 0, 0);
        }

        [Fact]
        public void RenderPutsTheBufferOriginAtTheScreenCorner() {
            SchedulerControlBitmapInfo info = new SchedulerControlBitmapInfo();
            XtraBufferedGraphics source = Buffer(Color.Red);
            // A single green pixel marks the buffer origin so its landing point can be found.
            source.Graphics.FillRectangle(Brushes.Green, 0, 0, 1, 1);
            using (Bitmap target = new Bitmap(40, 40))
            using (Graphics targetGraphics = Graphics.FromImage(target)) {
                targetGraphics.Clear(Color.Blue);
                // Rendering into (10,20,5,5) puts buffer (0,0) at (10,20) and buffer (4,4) at
                // (14,24); (15,25) and (9,19) lie outside and stay blue.
                info.Render(source, targetGraphics.GetHdc(), new Rectangle(10, 20, 5, 5));
                targetGraphics.ReleaseHdc();

                AssertColor(Color.Green, target, 10, 20);
                AssertColor(Color.Red, target, 14, 24);
                AssertColor(Color.Blue, target, 15, 25);
                AssertColor(Color.Blue, target, 9, 19);
            }
        }

        [Fact]
        public void AssignGraphicsCopiesTheOtherInfosBitmapAndBuffer() {
            SchedulerControlBitmapInfo other = RedBufferOverBlueBitmap();
            // Only Size is set, so info starts with no buffer or bitmap of its own.
            SchedulerControlBitmapInfo info = new SchedulerControlBitmapInfo { Size = other.Size };

            info.AssignGraphics(other);

            // AssignGraphics gives info a separate bitmap holding other's blue pixels.
            Assert.NotSame(other.Bitmap, info.Bitmap);
            AssertColor(Color.Blue, info.Bitmap, 3, 3);
            info.ReleaseHdc();
            // A blank bitmap followed by a forced update shows that info also received a buffer
            // carrying other's red content.
            info.Bitmap = new Bitmap(20, 20);
            info.ShouldUpdateBitmap = true;
            info.UpdateBitmap();
            AssertColor(Color.Red, info.Bitmap, 0, 0);
            AssertColor(Color.Red, info.Bitmap, 19, 19);
        }
    }
}
