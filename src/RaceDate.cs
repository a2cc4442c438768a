/*
 * Groups one day's races by course: Add creates a RaceCourse the first time a Course value appears
 * and then appends the race to it. RaceProgram keeps one instance per DateID.
 */
using System.Collections.Generic;

namespace OddsBoard
{
    class RaceDate
    {
        public string DateID { get; private set; }

        public Dictionary<string, RaceCourse> RaceCourses = new Dictionary<string, RaceCourse>();

        public RaceDate(string dateID)
        {
            DateID = dateID;
        }

        public void Add(Race race)
        {
            // Keyed by the converted course name, so two races with the same Course text share one
            // entry.
            if (!RaceCourses.ContainsKey(race.Course))
            {
                RaceCourse rc = new RaceCourse(race.Course);
                RaceCourses.Add(race.Course, rc);
            }
            RaceCourses[race.Course].Races.Add(race);
        }
    }
}
