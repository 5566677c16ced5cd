/*
 * Keeps at most one visual monster per path, parents each under a hole transform chosen from its
 * path ID, and starts it running. A dictionary keyed by path ID is the shared state. AddMonster
 * fills or replaces an entry, and RemoveMonster sets an entry to null but keeps its key.
 * GetVMonster reads an entry, and Init, Clear and DestroyAllMonster empty the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using cmd = elmetia.s2c;
using ElmeTia;
using SysaRix.EG_Unity;

namespace ElmeTia
{
    public class GameMap : MonoBehaviour
    {
        public List<Transform> Holes;

        /// <summary>
        /// Maps a path ID to the monster currently on it. An entry may hold null after
        /// RemoveMonster, so readers check for null.
        /// </summary>
        Dictionary<int, VMonster> m_pathMonsterMaps = new Dictionary<int, VMonster>();

        public void Init()
        {
            m_pathMonsterMaps.Clear();
        }

        public void Clear()
        {
            m_pathMonsterMaps.Clear();
        }

        public void AddMonster(VMonster vMonster, int pathID, float otherWaitTime,bool isIgnoreHoldTime)
        {
            // Paths wrap around the holes: with 4 holes, path 1 and path 5 both map to index 0.
            int holeID = (pathID - 1) % Holes.Count;
            vMonster.PathID = pathID;
            vMonster.transform.SetParent(Holes[holeID], false);
            vMonster.transform.localPosition = Vector3.zero;
            if (m_pathMonsterMaps.ContainsKey(pathID))
            {
                VMonster preVMonster = m_pathMonsterMaps[pathID];
                // A null entry means the previous monster was removed, so there is nothing to push
                // out and the plain branch below runs.
                if (null != preVMonster)
                {
                    preVMonster.ForceDisappear();
                    m_pathMonsterMaps[pathID] = vMonster;
                    vMonster.gameObject.SetActive(true);
                    if (otherWaitTime < 0.0f)
                    {
                        otherWaitTime = 0.0f;
                    }
                    // Short waits are stretched so the new monster starts after the old one's
                    // exit. A wait of -1 is clamped to 0 and becomes 0.35 seconds, and 0.5 becomes
                    // 0.85, while 1.5 is passed unchanged.
                    if (otherWaitTime < 1.0f)
                    {
                        // 怪物隐藏到已经出现动作完毕0.3秒左右，避免瞬间出现瞬间消失的感觉
                        float delayDestroyTime = 0.3f;
                        vMonster.Run(otherWaitTime + delayDestroyTime + 0.05f, isIgnoreHoldTime);
                    }
                    else
                    {
                        vMonster.Run(otherWaitTime, isIgnoreHoldTime);
                    }
                }
                else
                {
                    m_pathMonsterMaps[pathID] = vMonster;
                    vMonster.gameObject.SetActive(true);
                    vMonster.Run(otherWaitTime, isIgnoreHoldTime);
                }
            }
            else
            {
                m_pathMonsterMaps.Add(pathID, vMonster);
                vMonster.gameObject.SetActive(true);
                vMonster.Run(otherWaitTime, isIgnoreHoldTime);
            }
        }

        public void RemoveMonster(int monsterID, int pathID)
        {
            if (m_pathMonsterMaps.ContainsKey(pathID))
            {
                VMonster monster = m_pathMonsterMaps[pathID];
                // The entry is cleared only if the same monster still holds the path, so a late
                // removal cannot drop a newer monster placed there.
                if (null != monster && monster.MonsterID == monsterID)
                {
                    m_pathMonsterMaps[pathID] = null;
                }
            }
        }

        public VMonster GetVMonster(int pathID)
        {
            if(m_pathMonsterMaps.ContainsKey(pathID))
            {
                return m_pathMonsterMaps[pathID];
            }
            return null;
        }

        public Vector3 GetHolePos(int pathID)
        {
            // Unlike AddMonster, this does not wrap. Path IDs outside 1 to Holes.Count give
            // Vector3.zero.
            if(1 <= pathID && pathID <= Holes.Count)
            {
                return Holes[pathID - 1].position;
            }
            return Vector3.zero;
        }

        public void DestroyAllMonster()
        {
            foreach(var item in m_pathMonsterMaps)
            {
                if(null != item.Value)
                {
                    DestroyImmediate(item.Value.gameObject);
                }
            }
            m_pathMonsterMaps.Clear();
        }
    }
}
