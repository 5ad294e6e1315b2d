/*
 * Saved maze state: MapId and NowIntoTeam, both 0 when new.
 */
using System;

namespace WELRINOR
{
    [Serializable]
    public class MazeMapData
    {
        public int MapId;
        public int NowIntoTeam;
    }
}
