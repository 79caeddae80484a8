// Plain stand-in for the maker's statistics (BXStatisticsManage, lemonstatistics.LemonStatistics): every event is taken and nothing is kept or sent.
using System.Collections.Generic;

/// <summary>
/// Both classes hand out one shared instance each, and every event, level, login and progress call
/// has an empty body.
/// </summary>
public class BXStatisticsManage
{
    public static readonly BXStatisticsManage Instance = new BXStatisticsManage();

    public void Event(string eventId)
    {
    }

    public void Event(string eventId, string value)
    {
    }

    public void Event(string eventId, Dictionary<string, string> values)
    {
    }

    public void StartLevel(string level)
    {
    }

    public void FinishLevel(string level)
    {
    }

    public void ExitLevel(string level)
    {
    }

    public void ProfileSignIn(string userId, string channel)
    {
    }
}

namespace lemonstatistics
{
    public class LemonStatistics
    {
        static readonly LemonStatistics instance = new LemonStatistics();

        public static LemonStatistics Instance()
        {
            return instance;
        }

        public void Login(string gameId, string channel, string deviceId)
        {
        }

        public void StageProgress(int day, int levelId, int page)
        {
        }
    }
}
