/*
 * Serializable holder for clock data: date, UTC offset, weekday, time-zone name, ordinal date and
 * service response as strings, plus one file-time number.
 */
namespace DailyReward
{
    [System.Serializable]
    public class WorldClock
    {

        public string currentDateTime;

        public string utcOffset;

        public string dayOfTheWeek;

        public string timeZoneName;

        public long currentFileTime;

        public string ordinalDate;

        public string serviceResponse;

    }
}
