/*
 * Keeps one pending spawn request per monster path in a fixed list of PathCount slots, indexed by
 * path ID minus one. EnqueueMSR writes each incoming monster into its path's slot, and a newer
 * request on a path replaces the older one. It can first wipe every slot and raise a flag. Init
 * must run first, because an empty list silently drops every request.
 */
using System;
using System.Collections.Generic;

namespace ElmeTia.Game
{

    public class GameMonsterSpawnHandler
    {

        /// <summary>
        /// Plain data for one monster: kind, server ID, used time and 1-based path.
        /// </summary>
        public class SpawnMonster
        {
            public int MonsterKindID;
            public int MonsterID;
            public int UsedTime;
            public int PathID;
        }

        public class MonsterSpawnRequest
        {
            public SpawnMonster Monster;
            /// <summary>
            /// -1 and false are the unset defaults, matching the parameter defaults and what Erase
            /// restores.
            /// </summary>
            public int ForceLiveTime = -1;
            public float OtherWaitTime = -1;
            public bool IsIgnoreHoldTime = false;

            public MonsterSpawnRequest()
            {

            }

            public MonsterSpawnRequest(SpawnMonster monster, int forceLiveTime = -1, float otherWaitTime = -1, bool isIgnoreHoldTime=false)
            {
                Monster = monster;
                ForceLiveTime = forceLiveTime;
                OtherWaitTime = otherWaitTime;
                IsIgnoreHoldTime = isIgnoreHoldTime;
            }

            /// <summary>
            /// Overwrites the slot object in place rather than allocating a new one.
            /// </summary>
            public void SetData(SpawnMonster monster, int forceLiveTime = -1, float otherWaitTime = -1, bool isIgnoreHoldTime = false)
            {
                Monster = monster;
                ForceLiveTime = forceLiveTime;
                OtherWaitTime = otherWaitTime;
                IsIgnoreHoldTime = isIgnoreHoldTime;
            }

            /// <summary>
            /// Returns the slot to the state of a newly built parameterless request.
            /// </summary>
            public void Erase()
            {
                Monster = null;
                ForceLiveTime = -1;
                OtherWaitTime = -1;
                IsIgnoreHoldTime = false;
            }
        }

        /// <summary>
        /// Set by a forced enqueue and cleared by EraseAllMSR.
        /// </summary>
        private bool m_hasForceDisappearAllMonster = false;

        public List<MonsterSpawnRequest> MSRs { get { return m_msrs; } }
        public bool HasForceDisappearAllMonster { get { return m_hasForceDisappearAllMonster; } }

        private List<MonsterSpawnRequest> m_msrs = new List<MonsterSpawnRequest>();

        /// <summary>
        /// Number of slots Init creates; path IDs 1 to 10 map onto them.
        /// </summary>
        public const int PathCount = 10;

        public void Init()
        {
            m_msrs.Clear();
            for (int i=0;i<PathCount; ++i)
            {
                m_msrs.Add(new MonsterSpawnRequest());
            }
        }

        public void Clear()
        {
            m_msrs.Clear();
        }

        /// <summary>
        /// With the force flag, every slot is wiped first and the flag is set after the wipe,
        /// because EraseAllMSR itself clears it. The same timing arguments apply to every monster
        /// in the list.
        /// </summary>
        public void EnqueueMSR(List<SpawnMonster> monsters, int forceLiveTime = -1, float otherWaitTime = -1, bool isIgnoreHoldTime = false, bool isForceDisappearAllMonster = false)
        {
            if (isForceDisappearAllMonster)
            {
                EraseAllMSR();
                m_hasForceDisappearAllMonster = true;
            }

            for(int i = 0; i < monsters.Count; ++i)
            {
                SetMSRUnit(monsters[i], forceLiveTime, otherWaitTime, isIgnoreHoldTime);
            }
        }

        public void EraseAllMSR()
        {
            for (int i=0;i< m_msrs.Count; ++i)
            {
                m_msrs[i].Erase();
            }

            m_hasForceDisappearAllMonster = false;
        }

        private void SetMSRUnit(SpawnMonster monster, int forceLiveTime = -1, float otherWaitTime = -1, bool isIgnoreHoldTime = false)
        {
            // Path IDs are 1-based: with 10 slots, PathID 3 writes slot 2, while 0 or 11 is
            // dropped silently.
            if (1 > monster.PathID || m_msrs.Count < monster.PathID )
            {
                return;
            }

            m_msrs[monster.PathID - 1].SetData(monster, forceLiveTime, otherWaitTime, isIgnoreHoldTime);
        }




    }


}
