/*
 * Holds one monster kind's settings on a Unity component. They are filled from either of two
 * server message types that carry the same fields. The properties have no checks, so values are
 * kept exactly as received.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using SysaRix;

namespace ElmeTia
{
    public class MonoBasicMonsterItem: MonoBehaviour
    {
        public int monsterKindID
        {
            get; set;
        }

        public int speed
        {
            get; set;
        }

        public string monsterName
        {
            get; set;
        }

        public int liveTime
        {
            get; set;
        }

        public int holdTime
        {
            get; set;
        }

        /// <summary>
        /// minMulti and maxMulti are copied as given, with no check that min is not above max.
        /// </summary>
        public int minMulti
        {
            get; set;
        }

        public int maxMulti
        {
            get; set;
        }

        /// <summary>
        /// Copies every field from the elmetia message, replacing all earlier values.
        /// </summary>
        public void SetData(elmetia.s2c.MonsterItem monsterItem) {
            monsterKindID = monsterItem.monsterKindID;
            speed = monsterItem.speed;
            monsterName = monsterItem.name;
            liveTime = monsterItem.liveTime;
            holdTime = monsterItem.holdTime;
            minMulti = monsterItem.minMulti;
            maxMulti = monsterItem.maxMulti;
        }

        /// <summary>
        /// This overload does the same field mapping for the tower message type. Whichever SetData
        /// runs last decides every value.
        /// </summary>
        public void SetData(tower.s2c.MonsterItem monsterItem)
        {
            monsterKindID = monsterItem.monsterKindID;
            speed = monsterItem.speed;
            monsterName = monsterItem.name;
            liveTime = monsterItem.liveTime;
            holdTime = monsterItem.holdTime;
            minMulti = monsterItem.minMulti;
            maxMulti = monsterItem.maxMulti;

        }
    }
}
