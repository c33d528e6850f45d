namespace DevExpress.XtraScheduler.Animation {
    /// <summary>
    /// The state of one running view animation: it can be frozen, and ended.
    /// </summary>
    public class AnimationJob {
        public bool IsFreeze { get; private set; }
        public bool IsStopped { get; private set; }

        public void Freese() {
            IsFreeze = true;
        }
        /// <summary>
        /// An ended job is no longer frozen.
        /// </summary>
        public void Stop() {
            IsFreeze = false;
            IsStopped = true;
        }
    }
}
