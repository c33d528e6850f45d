using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler {
    [Flags]
    public enum WeekDays {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday
    }

    /// <summary>
    /// The week days that are work days.
    /// </summary>
    public class WorkDaysCollection : Collection<WeekDays> {
        public WeekDays GetWeekDays() {
            WeekDays result = 0;
            foreach (WeekDays days in this)
                result |= days;
            return result;
        }
    }

    public class SchedulerControl : Control {
        readonly WorkDaysCollection workDays = new WorkDaysCollection();

        public SchedulerControl() {
            workDays.Add(WeekDays.WorkDays);
        }

        public WorkDaysCollection WorkDays { get { return workDays; } }
    }
}
