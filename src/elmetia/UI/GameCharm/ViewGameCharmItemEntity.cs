/*
 * Pooled charm-item sprite that flies toward a target anchored position and, on arrival, may spawn
 * an effect before returning itself to the view pool. SetData supplies the sprite, target and
 * effect settings. FixedUpdate then moves the item each physics step until it is within 12 units
 * of the target, when HandleArrive runs. The pool's recycle type is kept in the GameObject's name
 * and read back through GetRecycleType.
 */
using loginServer.item.s2c;
using UnityEngine;
using UnityEngine.UI;

using SysaRix.EG_Debuger;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;

namespace ElmeTia.UI.GameCharm
{
    public class ViewGameCharmItemEntity : UIViewUnit, IRecyclerViewObject
    {
        /// <summary>
        /// 道具Sprite
        /// </summary>
        [SerializeField]
        Image m_imageCharmItem;

        /// <summary>
        /// The target is in anchored coordinates and is compared with anchoredPosition3D, not the
        /// world position. Until SetData runs, the item heads for the anchored origin.
        /// </summary>
        Vector3 m_targetPos = Vector3.zero;
        // 是否在到达终点后显示特效
        bool m_isShowFX = false;

        // 移动速度
        private const float m_moveSpeed = 600f;

        RectTransform m_rectTransForm;

        #region ICecyclerViewObject

        public void SetRecycleType(string recycleType)
        {
            name = recycleType;
        }

        public string GetRecycleType()
        {
            return name;
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public void CreateInPool()
        {
            
        }

        public void ReleaseInPool()
        {
            
        }

        #endregion

        public void Dispose()
        {
            Destroy(gameObject);
        }

        void Awake()
        {
            m_rectTransForm = GetComponent<RectTransform>();
        }

        void FixedUpdate()
        {
            if (null == m_rectTransForm)
            {
                DebugHelper.LogWarning("null m_rectTransForm");
                return;
            }

            // Vector2.Distance converts both vectors to 2D, so z is ignored. The 12-unit tolerance
            // equals one step at 600 units/s with Unity's default 0.02 s fixed step, so the item
            // stops instead of overshooting back and forth.
            if (Vector2.Distance(m_targetPos, m_rectTransForm.anchoredPosition3D) <= 12)
            {
                HandleArrive();
            }
            else
            {
                // Each step moves a fixed distance, speed × fixedDeltaTime (for example 600 × 0.02
                // = 12 units), whatever the remaining distance. Assigning to the 2D
                // anchoredPosition drops z.
                m_rectTransForm.anchoredPosition = m_rectTransForm.anchoredPosition3D + (m_targetPos - m_rectTransForm.anchoredPosition3D).normalized * Time.fixedDeltaTime * m_moveSpeed;
            }
        }

        public void SetData(Sprite itemSprite, Vector3 targetpos, bool isShowFX, string fxStr)
        {
            m_imageCharmItem.sprite = itemSprite;
            m_targetPos             = targetpos;
            m_isShowFX              = isShowFX;
            m_fxStr                 = fxStr;
        }

        private string m_fxStr = "";

        private void HandleArrive()
        {
            GameObject fx = null;
            if (m_isShowFX && !string.IsNullOrEmpty(m_fxStr))
            {
                fx = ViewFactory.InstanceView(m_fxStr, m_fxStr);
            }

            if (null != fx)
            {
                fx.transform.SetParent(transform.parent, false);
                fx.transform.position = transform.position;
                // Plays the armature with a null animation name and a play count of 1. The
                // returned state's total time tells the recycler when to release the effect.
                var state = fx.GetComponent<DragonBones.UnityArmatureComponent>().animation.Play(null, 1);
                fx.GetComponent<VSimpleRecycler>().WaitToReleaseView(state.totalTime);
            }

            // The item is released whether or not an effect was spawned, so it leaves the screen
            // on every arrival.
            ViewFactory.ReleaseView(this);

        }
    }
}
