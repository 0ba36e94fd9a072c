/*
 * Checks how an appointment's recurrence ends up in its item file. A Recurrence object is written
 * as RecurrencePattern lines, and a monthly pattern with several week and day pairs is split into
 * one appointment per pair. A stored recurrence type and state are written unchanged instead of a
 * pattern. Every pattern gets its start date from m_day through Recurring, so each case expects
 * PatternStartDate 2026-12-15.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using Xunit;

namespace TORTEZA.ExchangeWriter.Tests
{
    /// <summary>
    /// How an appointment's recurrence reaches the mailbox.
    /// </summary>
    public class RecurrenceTests : HostTest
    {
        private static readonly DateTime m_day = new DateTime(2026, 12, 15);

        /// <summary>
        /// Sets the start date on the passed recurrence itself, then wraps it in a recurring
        /// appointment.
        /// </summary>
        private static AppointmentItem Recurring(Recurrence p_recurrence)
        {
            p_recurrence.RecurrenceStartDate = m_day;
            return new AppointmentItem { Subject = "Stand-up", IsRecurring = true, RecurrenceObject = p_recurrence };
        }

        public static IEnumerable<object[]> Patterns()
        {
            // Every weekday gives DayOfWeekMask 62: with Sunday as 1, Monday to Friday is
            // 2+4+8+16+32. The expected end date is one millisecond past m_day, while the monthly
            // case below keeps its end date unchanged.
            yield return new object[] { new Recurrence { RecurrencePattern = RecType.Daily, RecurrenceEndDate = m_day, DailyRecurrence = new DailyRecurrence { Interval = 1, Occurrence = 5, EveryWeekDay = true } },
                new[] { "RecurrenceType=olRecursDaily", "DayOfWeekMask=62", "Occurrences=5", "PatternEndDate=2026-12-15 00:00:00.001" } };
            // Weekdays 1;3;5 set bits 1, 3 and 5, so the mask is 2+8+32=42.
            yield return new object[] { new Recurrence { RecurrencePattern = RecType.Weekly, WeeklyRecurrence = new WeeklyRecurrence { Interval = 2, NoEndDate = true, WeekDays = "1;3;5" } },
                new[] { "RecurrenceType=olRecursWeekly", "Interval=2", "DayOfWeekMask=42", "NoEndDate=True" } };
            yield return new object[] { new Recurrence { RecurrencePattern = RecType.Monthly, RecurrenceEndDate = m_day.AddYears(1), MonthlyRecurrence = new MonthlyRecurrence { RecSubType = RecSubType.Day, DayOfMonth = 15, Interval = 1 } },
                new[] { "RecurrenceType=olRecursMonthly", "DayOfMonth=15", "PatternEndDate=2027-12-15 00:00:00.000" } };
            // Weeks.Last is written as Instance=5, and a yearly pattern on a week day is written
            // as olRecursYearNth.
            yield return new object[] { new Recurrence { RecurrencePattern = RecType.Yearly, YearlyRecurrence = new YearlyRecurrence { Interval = 1, RecSubType = RecSubType.WeekDay, WeekEnum = Weeks.Last, WeekDaysEnum = WeekDays.MON_TO_FRI } },
                new[] { "RecurrenceType=olRecursYearNth", "Instance=5", "DayOfWeekMask=62" } };
        }

        [Theory]
        [MemberData(nameof(Patterns))]
        public void EachPatternIsWrittenWithTheAppointment(Recurrence p_recurrence, string[] p_lines)
        {
            string[] lines = AddItem(Recurring(p_recurrence));

            Assert.Contains("RecurrencePattern.PatternStartDate=2026-12-15 00:00:00.000", lines);
            foreach (string line in p_lines)
                Assert.Contains("RecurrencePattern." + line, lines);
        }

        [Fact]
        public void EachInstanceDayPairOfAMonthlyPatternGetsAnAppointmentOfItsOwn()
        {
            // Week_Day holds instance.day pairs, each day d becoming bit d of the mask. Pair 2.1
            // gives Instance=2 with mask 2, and pair 4.3 gives Instance=4 with mask 8.
            AppointmentItem appointment = Recurring(new Recurrence { RecurrencePattern = RecType.Monthly, MonthlyRecurrence = new MonthlyRecurrence { RecSubType = RecSubType.WeekDay, Interval = 1, Week_Day = "2.1;4.3" } });

            Assert.True(CreateInstance(NewUser()).AddItem(new Folder { m_folderPath = "Items" }, new CreateParams { objGenericMsgItem = appointment }));


            // Two item files, not one, prove the pairs were split. Each file holds a monthly-nth
            // pattern with a single pair.
            List<string[]> items = ItemFiles().Select(File.ReadAllLines).ToList();
            Assert.Equal(2, items.Count);
            Assert.All(items, p_lines => Assert.Contains("RecurrencePattern.RecurrenceType=olRecursMonthNth", p_lines));
            Assert.Contains(items, p_lines => p_lines.Contains("RecurrencePattern.Instance=2") && p_lines.Contains("RecurrencePattern.DayOfWeekMask=2"));
            Assert.Contains(items, p_lines => p_lines.Contains("RecurrencePattern.Instance=4") && p_lines.Contains("RecurrencePattern.DayOfWeekMask=8"));
        }

        [Fact]
        public void AStoredRecurrenceIsWrittenAsItIsInsteadOfAPattern()
        {
            // RecurrenceType and RecurrenceState set directly take the place of a
            // RecurrenceObject.
            string[] lines = AddItem(new AppointmentItem { Subject = "Stand-up", IsRecurring = true, RecurrenceType = 1, RecurrenceState = "0430043000000B20" });

            Assert.Contains("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82310003=1", lines);
            Assert.Contains("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82160102=0430043000000B20", lines);
            // No pattern lines may be written when the stored recurrence is used.
            Assert.DoesNotContain(lines, p_line => p_line.StartsWith("RecurrencePattern."));
        }
    }
}
