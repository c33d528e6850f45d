using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.XtraScheduler.Animation;
using DevExpress.XtraScheduler.Animation.Native;
using Xunit;

namespace Tests {
    public class AnimationKeyboardServiceTests {
        class RecordingHandler : IKeyboardHandlerService {
            readonly AnimationJob job;
            public readonly List<string> Calls = new List<string>();
            public readonly List<EventArgs> Args = new List<EventArgs>();
            public RecordingHandler(AnimationJob job) { this.job = job; }
            void Record(string name, EventArgs e) { Calls.Add(name + (job.IsFreeze ? " frozen" : " running")); Args.Add(e); }
            public void OnKeyDown(KeyEventArgs e) { Record("down", e); }
            public void OnKeyPress(KeyPressEventArgs e) { Record("press", e); }
            public void OnKeyUp(KeyEventArgs e) { Record("up", e); }
        }

        [Fact]
        public void KeysFreezeTheJobForwardAndThenEndIt() {
            AnimationJob job = new AnimationJob();
            RecordingHandler inner = new RecordingHandler(job);
            AnimationKeyboardService service = new AnimationKeyboardService(inner, job);
            KeyEventArgs down = new KeyEventArgs(Keys.A), up = new KeyEventArgs(Keys.A);
            KeyPressEventArgs press = new KeyPressEventArgs('a');

            service.OnKeyDown(down);
            service.OnKeyPress(press);
            Assert.True(job.IsFreeze);
            Assert.False(job.IsStopped);
            service.OnKeyUp(up);

            Assert.Equal(new[] { "down frozen", "press frozen", "up frozen" }, inner.Calls);
            Assert.Equal(new EventArgs[] { down, press, up }, inner.Args);
            Assert.True(job.IsStopped);
            Assert.False(job.IsFreeze);
        }

        [Fact]
        public void KeyUpLeavesAJobThatIsNotFrozenRunning() {
            AnimationJob job = new AnimationJob();
            RecordingHandler inner = new RecordingHandler(job);
            AnimationKeyboardService service = new AnimationKeyboardService(inner, job);

            service.OnKeyPress(new KeyPressEventArgs('a'));
            service.OnKeyUp(new KeyEventArgs(Keys.A));

            Assert.Equal(new[] { "press running", "up running" }, inner.Calls);
            Assert.False(job.IsStopped);
        }

        [Fact]
        public void NullHandlerOrJobIsRefused() {
            AnimationJob job = new AnimationJob();
            Assert.Equal("innerService", Assert.Throws<ArgumentNullException>(() => new AnimationKeyboardService(null, job)).ParamName);
            Assert.Equal("animationJob", Assert.Throws<ArgumentNullException>(() => new AnimationKeyboardService(new RecordingHandler(job), null)).ParamName);
        }
    }
}
