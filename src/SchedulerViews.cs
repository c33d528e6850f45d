namespace DevExpress.XtraScheduler {
    public abstract class SchedulerViewBase {
        protected SchedulerViewBase(SchedulerControl control) {
            Control = control;
        }

        public SchedulerControl Control { get; private set; }
    }

    public class DayView : SchedulerViewBase {
        public DayView(SchedulerControl control) : base(control) {
            DayCount = 1;
            ShowAllDayArea = true;
            ShowDayHeaders = true;
        }

        public int DayCount { get; set; }
        public bool ShowAllDayArea { get; set; }
        public bool ShowDayHeaders { get; set; }
        public bool ShowWorkTimeOnly { get; set; }
    }

    public class WorkWeekView : DayView {
        public WorkWeekView(SchedulerControl control) : base(control) { }
    }

    public class WeekView : SchedulerViewBase {
        public WeekView(SchedulerControl control) : base(control) { }
    }

    public class MonthView : WeekView {
        public MonthView(SchedulerControl control) : base(control) {
            WeekCount = 5;
            CompressWeekend = true;
        }

        public int WeekCount { get; set; }
        public bool CompressWeekend { get; set; }
    }

    public class TimelineView : SchedulerViewBase {
        public TimelineView(SchedulerControl control) : base(control) { }
    }
}
