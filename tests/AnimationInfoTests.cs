using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using Xunit;

namespace Tests {
    public class AnimationInfoTests {
        [Fact]
        public void EachInfoIsBuiltFromAViewOfTheControl() {
            using (SchedulerControl control = new SchedulerControl()) {
                Assert.Same(control, new DayViewAnimationInfo(new DayView(control)).Control);
                Assert.Same(control, new WorkWeekViewAnimationInfo(new WorkWeekView(control)).Control);
                Assert.Same(control, new WeekViewAnimationInfo(new WeekView(control)).Control);
                Assert.Same(control, new MonthViewAnimationInfo(new MonthView(control)).Control);
                Assert.Same(control, new TimelineViewAnimationInfo(new TimelineView(control)).Control);
                Assert.Same(control, new GanttViewAnimationInfo(new TimelineView(control)).Control);
            }
        }

        [Fact]
        public void DayInfoRecordsTheViewSettingsWhenBuilt() {
            using (SchedulerControl control = new SchedulerControl()) {
                DayView view = new DayView(control) { DayCount = 3, ShowAllDayArea = false, ShowDayHeaders = false, ShowWorkTimeOnly = true };
                DayViewAnimationInfo info = new DayViewAnimationInfo(view);
                view.DayCount = 7;
                view.ShowAllDayArea = view.ShowDayHeaders = true;
                view.ShowWorkTimeOnly = false;

                Assert.Equal(3, info.DayCount);
                Assert.False(info.ShowAllDayArea);
                Assert.False(info.ShowDayHeaders);
                Assert.True(info.ShowWorkTimeOnly);
            }
        }

        [Fact]
        public void WorkWeekInfoTakesTheDaysFromTheControlsWorkDays() {
            using (SchedulerControl control = new SchedulerControl()) {
                WorkWeekView view = new WorkWeekView(control) { DayCount = 5, ShowWorkTimeOnly = true };
                WorkWeekViewAnimationInfo first = new WorkWeekViewAnimationInfo(view);
                Assert.Equal(WeekDays.WorkDays, first.Days);
                Assert.Equal(5, first.DayCount);
                Assert.True(first.ShowAllDayArea && first.ShowDayHeaders && first.ShowWorkTimeOnly);

                control.WorkDays.Add(WeekDays.Saturday);
                WorkWeekViewAnimationInfo info = new WorkWeekViewAnimationInfo(view);
                control.WorkDays.Remove(WeekDays.WorkDays);

                Assert.Equal(WeekDays.WorkDays | WeekDays.Saturday, info.Days);
                Assert.Equal(WeekDays.Saturday, new WorkWeekViewAnimationInfo(view).Days);
            }
        }

        [Fact]
        public void MonthInfoRecordsWeekCountAndCompressWeekend() {
            using (SchedulerControl control = new SchedulerControl()) {
                MonthView view = new MonthView(control) { WeekCount = 6, CompressWeekend = false };
                MonthViewAnimationInfo info = new MonthViewAnimationInfo(view);
                view.WeekCount = 2;
                view.CompressWeekend = true;

                Assert.Equal(6, info.WeekCount);
                Assert.False(info.CompressWeekend);
            }
        }
    }
}
