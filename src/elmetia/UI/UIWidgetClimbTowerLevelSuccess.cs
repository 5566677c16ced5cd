/*
 * Shows the climb tower success result from an OpenParam that holds coin amounts and VIP data.
 * OnOpen first hides all content, then closes the widget if the argument is not an OpenParam.
 * Otherwise SetData fills the texts, and the VIP level picks the coroutine: zero or below uses the
 * plain layout, a positive level uses the VIP layout with original and multiplied coins. Each
 * coroutine plays a sound and the animation, then shows the coin content, the optional next-VIP
 * tip and the buttons in timed steps. SetData sets m_isShowNextTip, which the coroutines read, so
 * it must run before either coroutine starts.
 */
namespace ElmeTia.UI
{
    using ClientServices;
    using ConfigData;
    using DragonBones;
    using SysaRix;
    using SysaRix.EG_Debuger;
    using SysaRix.EG_Unity.UI;
    using ElmeTia.Module;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    /// <summary>
    /// 进入爬塔游戏 成功的显示
    /// </summary>
    public class UIWidgetClimbTowerLevelSuccess : UIWidget
    {
        /// <summary> 打开成功的参数</summary>
        public class OpenParam
        {
            /// <summary> 原始的金币数量 </summary>
            public long OrgScoreCoin;
            /// <summary> 翻倍后金币的数量 </summary>
            public long MultScoreCoin;
            /// <summary> VIP等级，0：非VIP </summary>
            public int VIPLv;
            /// <summary> 当前VIP倍数的显示文字 </summary>
            public string CurMultStr;
            /// <summary> 下一个VIP的等级数量</summary>
            public int NextVIPLv;
        }

        [SerializeField]
        private Text m_textScoreCoinNoneVIP;

        [SerializeField]
        private Text m_textScoreCoinOrg;
        [SerializeField]
        private Text m_textScoreCoinMult;
        [SerializeField]
        private Image m_imageVIPLvIcon;
        [SerializeField]
        private Text m_textMult;
        [SerializeField]
        private Text m_textNext;

        [SerializeField]
        private Button m_btnBack;
        [SerializeField]
        private Button m_btnNext;

        [SerializeField]
        private GameObject m_nonevipUIContentGO;
        [SerializeField]
        private GameObject m_vipUIContentGO;
        public UnityArmatureComponent DBAnimCmpt;

        /// <summary> 是否显示下一个VIP的提升提示</summary>
        private bool m_isShowNextTip;

        /// <summary> 打开的参数</summary>
        private OpenParam m_openParam;

        #region UI响应事件

        /// <summary>
        /// Buttons are wired once per component; OnOpen hides them again on every open through
        /// UnDisplayContent.
        /// </summary>
        private void Awake()
        {
            m_btnBack.onClick.AddListener(OnBtnBack);
            m_btnNext.onClick.AddListener(OnBtnNext);

            m_btnBack.gameObject.SetActive(false);
            m_btnNext.gameObject.SetActive(false);
        }

        #endregion

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // Everything is hidden before the argument is checked, so an earlier run leaves
            // nothing visible and a closed widget shows no stale content.
            UnDisplayContent();

            m_openParam = arg as OpenParam;
            if (null == m_openParam)
            {
                DebugHelper.LogError("m_openParam error, is null");
                // Returning here keeps SetData and the coroutines from reading a null parameter.
                base.Close(null, true);
                return;
            }

            // 赋值UI数据
            SetData();

            // For example, VIPLv 0 runs ShowNoneVIPAnim and VIPLv 3 runs ShowVIPAnim. SetData
            // makes the same test, so the texts it fills match the layout shown.
            if (0 >= m_openParam.VIPLv)
            {
                StartCoroutine(ShowNoneVIPAnim());
            }
            else
            {
                StartCoroutine(ShowVIPAnim());
            }
        }

        /// <summary>
        /// 隐藏显示内容
        /// </summary>
        private void UnDisplayContent()
        {
            m_vipUIContentGO.gameObject.SetActive(false);
            m_nonevipUIContentGO.gameObject.SetActive(false);

            m_textNext.gameObject.SetActive(false);
            m_btnBack.gameObject.SetActive(false);
            m_btnNext.gameObject.SetActive(false);
        }

        /// <summary>
        /// 赋值参数
        /// </summary>
        private void SetData()
        {
            // VIP金币的赋值
            if (0 >= m_openParam.VIPLv)
            {
                // This branch fills only the plain text. The VIP texts keep earlier values, but
                // their container stays hidden in this layout.
                m_textScoreCoinNoneVIP.text = string.Format("金币x{0}", m_openParam.OrgScoreCoin);
            }
            else
            {
                m_textScoreCoinOrg.text = string.Format("金币x{0}", m_openParam.OrgScoreCoin);
                // The multiplied amount is shown as a bare number, with no prefix.
                m_textScoreCoinMult.text = string.Format("{0}", m_openParam.MultScoreCoin);

                m_imageVIPLvIcon.sprite = Singleton<ViewFactoryHelpManager>.Instance.GetVIPSpriteByLv(m_openParam.VIPLv);
                // For example, a CurMultStr of "2" is shown as "2倍".
                m_textMult.text = string.Format("{0}倍", m_openParam.CurMultStr);
            }

            // VIP提示的赋值
            VIPConfigData nextVIPCfgData = Singleton<GlobalConfigDataManager>.Instance.GetVIPConfigDataByID(m_openParam.NextVIPLv);
            // When no config exists for NextVIPLv, the tip text is left unchanged and stays
            // hidden.
            if(null != nextVIPCfgData)
            {
                // The tip combines the item name from the next VIP config with the multiplier the
                // module returns for that VIP level.
                m_textNext.text = string.Format("({0}VIP可翻{1}倍哦)", Singleton<ViewFactoryHelpManager>.Instance.GetItemName(nextVIPCfgData.ItemIDStr), Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().GetVIPMultByLv(m_openParam.NextVIPLv));
                m_isShowNextTip = true;
            }
            else
            {
                m_isShowNextTip = false;
            }
        }

        /// <summary>
        /// 返回按钮 的点击事件
        /// </summary>
        private void OnBtnBack()
        {
            Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().BackToLevelsPage();
        }

        /// <summary>
        /// 下一关按钮 的点击事件
        /// </summary>
        private void OnBtnNext()
        {
            Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().PlayNextLevelAfterSuccess();
        }

        /// <summary>
        /// 协程-播放VIP显示
        /// </summary>
        IEnumerator ShowVIPAnim()
        {
            // Timeline from the start: animation and sound at 0 s, VIP coins at 0.8 s, tip at 1.55
            // s, buttons at 1.75 s.
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.GetItmes);
            // 播放第1个动画
            DBAnimCmpt.animation.Play(null, 1);
            yield return new WaitForSeconds(0.8f);

            // 显示VIP金币内容
            m_vipUIContentGO.SetActive(true);
            yield return new WaitForSeconds(0.75f);

            // VIP提示的显示
            m_textNext.gameObject.SetActive(m_isShowNextTip);
            yield return new WaitForSeconds(0.2f);

            // 显示【返回】按钮
            m_btnBack.gameObject.SetActive(true);
            // 显示【下一关】按钮
            m_btnNext.gameObject.SetActive(Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().HasNextLevel());
        }

        /// <summary>
        /// Timeline from the start: animation and sound at 0 s, plain coins at 0.8 s, tip at 1.0 s,
        /// buttons at 1.2 s. The tip shows here as well, so players without VIP also see what the
        /// next VIP level gives.
        /// </summary>
        IEnumerator ShowNoneVIPAnim()
        {
            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.GetItmes);
            // 播放第1个动画
            DBAnimCmpt.animation.Play(null, 1);
            yield return new WaitForSeconds(0.8f);

            // 显示非VIP金币内容
            m_nonevipUIContentGO.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            
            // VIP提示的显示
            m_textNext.gameObject.SetActive(m_isShowNextTip);
            yield return new WaitForSeconds(0.2f);

            // 显示【返回】按钮
            m_btnBack.gameObject.SetActive(true);
            // 显示【下一关】按钮
            m_btnNext.gameObject.SetActive(Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().HasNextLevel());
        }
    }
}
