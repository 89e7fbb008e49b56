/*
 * Named battle events that, when reported, are passed to StatisticsUpload under the "Battle"
 * category.
 */
namespace AW
{
    // The battle's statistics events, reported to the game's statistics.
    public static class Statistics
    {
        public static readonly StatEvent kShootSuccessDisplay = new StatEvent("ShootSuccessDisplay");

        public class StatEvent
        {
            private readonly string name;

            public StatEvent(string name)
            {
                this.name = name;
            }

            public void Report()
            {
                // Nothing is counted or deduplicated here, so every Report call passes the event
                // on again.
                StatisticsUpload.Upload(name, "Battle");
            }
        }
    }
}
