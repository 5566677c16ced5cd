/*
 * Spins an effect transform on a button. SwitchEffect stores the flag and turns the effect object
 * on or off, and FixedUpdate rotates it around the z axis while the flag is set.
 */
namespace ElmeTia.UI
{
    using SysaRix.EG_Unity.UI;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 带有光效的按钮
    /// </summary>
    public class ViewEffectButton : UIViewUnit
    {
        /// <summary> 按钮上面的光效节点</summary>
        public Transform EffectT;

        /// <summary> 是否需要播放特效</summary>
        private bool m_isShowEffect;


        public void SwitchEffect(bool isBool)
        {
            m_isShowEffect = isBool;

            EffectT.gameObject.SetActive(m_isShowEffect);
        }

        private void FixedUpdate()
        {
            // 让特效转动起来
            if (null != EffectT && m_isShowEffect)
            {
                // The turn is 200 degrees per second. With a 0.02 s fixed step, each step turns it
                // 4 degrees.
                EffectT.Rotate(Vector3.forward, 200f * Time.fixedDeltaTime);
            }
        }
    }
}
