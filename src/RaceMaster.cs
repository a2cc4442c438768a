/*
 * Registry created once as a static instance: Set parses a raw record into a Race and indexes it
 * by ID. A repeated ID throws from Dictionary.Add, and a parse failure throws before anything is
 * stored.
 */
using System.Collections.Generic;

namespace OddsBoard
{
    class RaceMaster
    {
        private static RaceMaster m_Instance = new RaceMaster();

        public static RaceMaster GetInstance()
        {
            return m_Instance;
        }

        public Dictionary<string, Race> Dic = new Dictionary<string, Race>();

        public void Set(string buff)
        {
            Race race = new Race(buff);
            Dic.Add(race.ID, race);
        }
    }
}
