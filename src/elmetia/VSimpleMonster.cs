/*
 * A sprite-swapping monster: Run shows the alive sprite after the base setup, StartDead shows the
 * dead sprite before the base starts the dead state and bomb, and DressColor tints dark for 1 and
 * white otherwise.
 */
using SysaRix.EG_Core.Utils;
using SysaRix.EG_Unity.RecyclablePool;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using UnityEngine;
using SysaRix;

namespace ElmeTia
{
    public class VSimpleMonster : VMonster
    {
        public SpriteRenderer SR;

        public Sprite SAlive;
        public Sprite SDead;

        public override void Run(float otherWaitTime = -1, bool isIgnoreHoldTime = false)
        {
            base.Run(otherWaitTime, isIgnoreHoldTime);

            SR.sprite = SAlive;
        }

        public override void DressColor(int typeN)
        {
            Color sColor = Color.white;
            if (1 == typeN)
            {
                sColor = Singleton<GlobalConfigDataManager>.Instance.MonsterDarkColor;
            }

            SR.color = sColor;
        }

        public override void StartDead()
        {
            SR.sprite = SDead;

            base.StartDead();
        }
    }
}
