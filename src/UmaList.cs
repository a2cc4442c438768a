/*
 * Holds a race's horses in a list; SortByNo orders it by ascending horse number.
 */
using System;
using System.Collections.Generic;


namespace OddsBoard
{
    class UmaList
    {
        public List<Uma> UmabanJyun = new List<Uma>();

        public UmaList()
        {
            UmabanJyun = new List<Uma>();
        }

        public void SortByNo()
        {
            this.UmabanJyun.Sort((a, b) => a.Umaban - b.Umaban);
        }
    }
}
