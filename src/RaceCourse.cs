/*
 * Holds one course name and the races RaceDate files under it, in the order they are added.
 */
using System.Collections.Generic;

namespace OddsBoard
{
    class RaceCourse
    {
        public string Name { get; private set; }

        public List<Race> Races = new List<Race>();

        public RaceCourse(string course)
        {
            Name = course;
        }
    }
}
