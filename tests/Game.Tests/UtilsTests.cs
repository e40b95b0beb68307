using System;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The time stamp conversions that sign-in, boxes, quests and memberships compare days with,
    /// and the countdown texts.
    /// </summary>
    public class UtilsTests
    {
        [Fact]
        public void TimeStampsBecomeLocalDatesAndComeBack()
        {
            long stamp = 1500000000;
            DateTime local = DateTimeOffset.FromUnixTimeSeconds(stamp).LocalDateTime;
            Assert.Equal(local, Utils.GetDateTimeByTimeStamp(stamp));
            Assert.Equal(local, TimeUtils.GetNoralTime(stamp.ToString()));
            Assert.Equal(stamp, Utils.GetTimeStampByDateTime(local));

            // The next-day rule of quests and boxes: one second before local midnight belongs to
            // the day before, and its "next day" starts exactly at that midnight.
            DateTime midnight = local.Date.AddDays(1);
            long lastSecond = Utils.GetTimeStampByDateTime(midnight) - 1;
            Assert.Equal(local.Date, Utils.GetDateTimeByTimeStamp(lastSecond).Date);
            Assert.Equal(midnight, Utils.GetDateTimeByTimeStamp(lastSecond).AddDays(1).Date);
            Assert.Equal(midnight, Utils.GetDateTimeByTimeStamp(lastSecond + 1));
        }

        [Fact]
        public void CountdownTextsSplitSecondsIntoDaysHoursMinutes()
        {
            Assert.Equal("01:02:05", Utils.SecondToTimeStr(3725));
            Assert.Equal("25:01:01", Utils.SecondToTimeStr(90061));
            Assert.Equal("1天01:01:01", Utils.SecondToTimeStr(90061, true, true));
            Assert.Equal("1天1小时1分1秒", Utils.parseTimeSeconds(90061));
            Assert.Equal("1小时2分", Utils.parseTimeSeconds(3725, 1));
            Assert.Equal("0秒", Utils.parseTimeSeconds(0));
        }
    }
}
