namespace DevExpress.XtraScheduler.Animation {
    /// <summary>
    /// The base of the snapshots taken of a scheduler's views.
    /// </summary>
    public abstract class SchedulerAnimationInfo {
        protected SchedulerAnimationInfo(SchedulerControl control) {
            Control = control;
        }

        public SchedulerControl Control { get; private set; }
    }
}
