/*
 * Wraps another keyboard handler service and forwards every key event to it, tying key handling to
 * an animation job. On key-down it calls Freese on the job before forwarding. On key-up it
 * forwards first, then stops the job if it reports IsFreeze. Key-press passes straight through.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.Utils;
using DevExpress.XtraScheduler.Native;

namespace DevExpress.XtraScheduler.Animation.Native {
    #region AnimationKeyboardService
    public class AnimationKeyboardService : IKeyboardHandlerService {
        /// <summary>
        /// Guard rejects a null argument here, so the key handlers can call both objects without
        /// null checks.
        /// </summary>
        public AnimationKeyboardService(IKeyboardHandlerService innerService, AnimationJob animationJob) {
            Guard.ArgumentNotNull(innerService, "innerService");
            Guard.ArgumentNotNull(animationJob, "animationJob");
            this.InnerService = innerService;
            this.AnimationJob = animationJob;
        }

        private AnimationJob AnimationJob { get; set; }
        private IKeyboardHandlerService InnerService { get; set; }

        #region IKeyboardHandlerService Members

        public void OnKeyDown(KeyEventArgs e) {
            // Freese is called before the inner handler sees the key.
            this.AnimationJob.Freese();
            this.InnerService.OnKeyDown(e);
        }
        public void OnKeyPress(KeyPressEventArgs e) {
            this.InnerService.OnKeyPress(e); 
        }
        public void OnKeyUp(KeyEventArgs e) {
            this.InnerService.OnKeyUp(e);
            // The job is stopped only after the inner handler has processed the key-up, and only
            // when it reports the frozen state.
            if (AnimationJob.IsFreeze) {
                this.AnimationJob.Stop();
            }
        }
        #endregion
    }
    #endregion
}
