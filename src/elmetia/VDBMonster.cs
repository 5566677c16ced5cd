/*
 * A DragonBones-animated monster built on VMonster that adds idle, hurt and die animations to the
 * base state handlers. Damage plays the hurt clip once and stamps the time, and RunState_Normal
 * returns to idle once that clip's total time has passed. StartDead marks the monster dead, spawns
 * the bomb effect at a configured offset, and optionally plays the die clip; RunState_Dead then
 * releases the monster either at once or 0.25 s after that clip starts.
 */
namespace ElmeTia
{
    using DragonBones;
    using SysaRix;
    using SysaRix.EG_Core.Utils;
    using SysaRix.EG_Unity.RecyclablePool;
    using ElmeTia.ClientServices;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class VDBMonster : VMonster
    {
        public UnityArmatureComponent DBAnimCmpt;
        public bool IsPlayDieAnim;
        private double m_hurtAnimPlayStamp;
        private double m_dieAnimPlayStamp;

        protected override void RunState_Normal()
        {
            base.RunState_Normal();
            // A stamp of -1 means no hurt clip is pending; e.g. a stamp of 10.0 with a 0.5 s clip
            // switches back to idle at 10.5.
            if ((this.m_hurtAnimPlayStamp > 0.0) && (TimeUtils.GetTimeSinceAppStartUp() >= (this.m_hurtAnimPlayStamp + this.DBAnimCmpt.animation.lastAnimationState.totalTime)))
            {
                this.DBAnimCmpt.animation.Play(Singleton<GlobalConfigDataManager>.Instance.MonsterAnimStr_Idle, 0);
                this.m_hurtAnimPlayStamp = -1.0;
            }
        }

        protected override void RunState_Dead()
        {
            if (this.IsPlayDieAnim)
            {
                // The release waits a fixed 0.25 s, not the die clip's length.
                if (TimeUtils.GetTimeSinceAppStartUp() >= (this.m_dieAnimPlayStamp + 0.25))
                {
                    base.ReleaseMonster();
                }
            }
            else
            {
                base.ReleaseMonster();
            }
        }

        public override void Run(float otherWaitTime = -1f, bool isIgnoreHoldTime = false)
        {
            // Clearing the stamp first keeps a hurt clip from an earlier run from forcing idle
            // later.
            this.m_hurtAnimPlayStamp = -1.0;
            base.Run(otherWaitTime, isIgnoreHoldTime);
            this.DBAnimCmpt.animation.Play(Singleton<GlobalConfigDataManager>.Instance.MonsterAnimStr_Idle, 0);
        }

        public override void DressColor(int typeN)
        {
            Color c = Color.white;
            // typeN 1 tints every child renderer's materials with the configured dark colour; any
            // other value restores white.
            if (1 == typeN)
            {
                c = Singleton<GlobalConfigDataManager>.Instance.MonsterDarkColor;
            }
            foreach (Renderer renderer in base.gameObject.GetComponentsInChildren<Renderer>())
            {
                foreach (Material material in renderer.materials)
                {
                    material.color = c;
                }
            }
        }

        public override void SetFoeverIdleState()
        {
            base.SetFoeverIdleState();
            this.DBAnimCmpt.animation.Play(Singleton<GlobalConfigDataManager>.Instance.MonsterAnimStr_Idle, 0);
        }

        public override void Damage()
        {
            if (!base.gameObject.activeSelf || !base.IsAlive)
            {
                return;
            }
            // A play count of 1 plays the hurt clip once, where the idle calls pass 0 so it loops.
            this.DBAnimCmpt.animation.Play(Singleton<GlobalConfigDataManager>.Instance.MonsterAnimStr_Hurt, 1);
            this.m_hurtAnimPlayStamp = TimeUtils.GetTimeSinceAppStartUp();
        }

        public override void StartDead()
        {
            base.m_monsterState = VMonster.EMonsterStateType.Dead;
            // With IsAlive false, later Damage calls return before playing the hurt clip.
            base.IsAlive = false;
            this.m_hurtAnimPlayStamp = -1.0;
            base.SpawnABomb(base.transform.position + GlobalConfigDataManager.FXMouseBombOffset);
            if (this.IsPlayDieAnim)
            {
                this.DBAnimCmpt.animation.Play(Singleton<GlobalConfigDataManager>.Instance.MonsterAnimStr_Die, 1);
                this.m_dieAnimPlayStamp = TimeUtils.GetTimeSinceAppStartUp();
            }
        }
    }
}
