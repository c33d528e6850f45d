/*
 * Captures a snapshot of a scheduler view's layout settings for animation. The generic base passes
 * the view's Control to SchedulerAnimationInfo and then calls the abstract Initialize, which each
 * subclass overrides to copy settings from the view into its own properties. Initialize runs from
 * the base constructor, before any subclass constructor body, so it may rely only on the view
 * argument. The week, timeline and Gantt variants copy nothing.
 */
using System.Xml.Serialization;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Animation;

namespace DevExpress.XtraScheduler.Native {
    public abstract class SchedulerViewAnimationInfo<T> : SchedulerAnimationInfo where T : SchedulerViewBase {
        protected abstract void Initialize(T view);
        /// <summary>
        /// The view must be non-null, because view.Control is read before Initialize runs.
        /// </summary>
        protected SchedulerViewAnimationInfo(T view)
            : base(view.Control) {
            Initialize(view);
        }
    }

    public class DayViewAnimationInfo : SchedulerViewAnimationInfo<DayView> {
        int dayCount;
        bool showAllDayArea;
        bool showDayHeaders;
        bool showWorkTimeOnly;


        public DayViewAnimationInfo(DayView view) : base(view) { }

        public int DayCount { get { return dayCount; } set { dayCount = value; } }
        public bool ShowAllDayArea { get { return showAllDayArea; } set { showAllDayArea = value; } }
        public bool ShowDayHeaders { get { return showDayHeaders; } set { showDayHeaders = value; } }
        public bool ShowWorkTimeOnly { get { return showWorkTimeOnly; } set { showWorkTimeOnly = value; } }

        /// <summary>
        /// Copies the four day-view settings as they are at construction time. Later changes to the
        /// view are not reflected.
        /// </summary>
        protected override void Initialize(DayView view) {
            this.DayCount = view.DayCount;
            this.ShowAllDayArea = view.ShowAllDayArea;
            this.ShowDayHeaders = view.ShowDayHeaders;
            this.ShowWorkTimeOnly = view.ShowWorkTimeOnly;
        }
    }

    public class WorkWeekViewAnimationInfo : DayViewAnimationInfo {
        WeekDays days;


        public WorkWeekViewAnimationInfo(WorkWeekView view) : base(view) { }
        public WeekDays Days { get { return days; } set { days = value; } }

        /// <summary>
        /// Reuses the day-view copy, then takes the week days from the control's WorkDays rather
        /// than from the view.
        /// </summary>
        protected override void Initialize(DayView view) {
            base.Initialize(view);
            this.Days = view.Control.WorkDays.GetWeekDays();
        }
    }

    public class WeekViewAnimationInfo : SchedulerViewAnimationInfo<WeekView> {
        public WeekViewAnimationInfo(WeekView view) : base(view) { }

        protected override void Initialize(WeekView view) {
        }
    }

    public class MonthViewAnimationInfo : WeekViewAnimationInfo {
        int weekCount;
        bool compressWeekend;

        public MonthViewAnimationInfo(MonthView view) : base(view) { }
        public int WeekCount { get { return weekCount; } set { weekCount = value; } }
        public bool CompressWeekend { get { return compressWeekend; } set { compressWeekend = value; } }

        /// <summary>
        /// The cast holds because this type can only be constructed with a MonthView. The base
        /// override is not called, and it copies nothing anyway.
        /// </summary>
        protected override void Initialize(WeekView view) {
            MonthView monthView = (MonthView)view;
            this.WeekCount = monthView.WeekCount;
            this.CompressWeekend = monthView.CompressWeekend;
        }
    }

    public class TimelineViewAnimationInfo : SchedulerViewAnimationInfo<TimelineView> {
        public TimelineViewAnimationInfo(TimelineView view) : base(view) { }

        protected override void Initialize(TimelineView view) {
        }
    }
    public class GanttViewAnimationInfo : TimelineViewAnimationInfo {
        /// <summary>
        /// Accepts any TimelineView, not only a Gantt-specific type.
        /// </summary>
        public GanttViewAnimationInfo(TimelineView view) : base(view) { }

        protected override void Initialize(TimelineView view) {
        }
    }

}
