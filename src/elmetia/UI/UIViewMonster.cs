/*
 * A unit view that a recycle pool can hold and reuse, and that can start the idle animation of the
 * DragonBones armature under it. Its pool type is the GameObject name, the create and release
 * hooks do nothing, and Dispose destroys the object.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using UnityEngine;

namespace ElmeTia.UI
{
    public class UIViewMonster : UIViewUnit, SysaRix.EG_Unity.RecyclablePool.IRecyclerViewObject
    {
        DragonBones.UnityArmatureComponent DBAnimCmpt;

        #region Impl IRecyclerViewObject
        public void SetRecycleType(string recycleType)
        {
            // Renaming the GameObject therefore changes the pool type it reports.
            this.name = recycleType;
        }
        public string GetRecycleType()
        {
            return this.name;
        }
        public GameObject GetGameObject()
        {
            return this.gameObject;
        }
        public void CreateInPool()
        {

        }
        public void ReleaseInPool()
        {

        }
        public void Dispose()
        {
            Destroy(this.gameObject);
        }
        #endregion  

        public void PlayIdleAnim()
        {
            // Looks the armature up again on every call; if no child has one, the next line throws
            // a NullReferenceException.
            DBAnimCmpt = this.gameObject.GetComponentInChildren<DragonBones.UnityArmatureComponent>();
            // A play count of 0 makes DragonBones loop the idle animation.
            DBAnimCmpt.animation.Play(GlobalConfigDataManager.Instance.MonsterAnimStr_Idle, 0);
        }
    }
}
