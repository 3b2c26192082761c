/*
 * Plain public container for recording level statistics: two threshold levels plus peak counts,
 * percentages, level totals, averages and a frame count, with no logic of its own.
 */
namespace VoiceConf
{
    public class RecordingStatisticsInfo
    {
        public int PERCENT95_PEEK_LEVEL = 31129;
        public int PERCENT99_PEEK_LEVEL = 32440;

        public int ninetyFivePeekCount;
        public int ninetyNinePeekCount;
        public decimal ninetyFivePeekPercent;
        public decimal ninetyNinePeekPercent;
        public long totalLevel;
        public long averageLevel;
        public int averageCounter;
        public int recordedFrames;
    }
}
