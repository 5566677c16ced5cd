/*
 * Pooled effect shown when a monster is caught. StartShow creates a ViewCatchMouse view, places it
 * at the target seat's spot on the basic game page, and fills in the monster, score and
 * multiplier. It plays a pop-in scale tween and the catch sound. For the local player's seat it
 * also plays a coin particle at the main camera. After FXCatchLiveTime seconds, a coroutine
 * releases the view and returns this effect to ViewFactory. The GameObject name serves as the
 * recycle type. ReleaseInPool frees any view still held.
 */
using System;
using System.Collections;
using DG.Tweening;
using SysaRix;
using SysaRix.EG_Debuger;
using SysaRix.EG_Unity;
using SysaRix.EG_Unity.RecyclablePool;
using SysaRix.EG_Unity.UI;
using ElmeTia.ClientServices;
using ElmeTia.ConfigData;
using ElmeTia.UI;
using ElmeTia.Utils;
using UnityEngine;

namespace ElmeTia
{
    public class FX_CatchMouse: MonoBehaviour, IRecyclerViewObject
    {
        public ParticleSystem Pcoin;
        private ViewCatchMouse UIView;
        private Vector3 m_pCoinMainUserPos=Vector3.zero;
        public void SetRecycleType(String recycleType)
        {
            // The recycle type is stored in the GameObject name and read back by GetRecycleType,
            // so renaming the object changes its pool key.
            base.name = recycleType;
        }
        public String GetRecycleType()
        {
            return base.name;
        }

        public GameObject GetGameObject()
        {
            return base.gameObject;
        }

        public void CreateInPool()
        {
        }

        public void ReleaseInPool()
        {
            // This covers an effect returned to the pool before its timer ended, so its view is
            // freed there.
            if (null != UIView)
            {
                ViewFactory.ReleaseView(UIView);
            }
            UIView = null;
        }

        public void Dispose()
        {
            Destroy(gameObject);
        }


        public void StartShow(long number, int targetChairID, long multNum, int monsterKindID)
        {
            // Frees a view left from an earlier StartShow on this same instance, so the effect
            // holds at most one view.
            if (null != UIView)
            {
                ViewFactory.ReleaseView(UIView);
            }

            var obj = ViewFactory.InstanceView("UI/Common/ViewCatchMouse", "UI/Common/ViewCatchMouse");
            
            // "as" gives null if the page is missing or of another type. In that case the view is
            // not positioned and this transform keeps its old position.
            var ui = Singleton<UIManager>.Instance.GetUI("UI/BasicGame/UIBasicGamePage") as UIBasicGamePage;
            
            Vector3 vPos = Vector3.zero;
            
            UIRoot.AddChildDycLowLayer(obj.transform);
            UIView = obj.GetComponent<ViewCatchMouse>();
            //如果 目标是自己 则放大
            if (targetChairID == Singleton<RoomContextManager>.Instance.MainUserInfo.chairID)
            {
                UIView.SetScale(Vector3.one);
            }
            else
            {
                UIView.SetScale(GlobalConfigDataManager.FXCatchMouseSmallScale);
            }
            
            if (null != ui)
            {
                vPos = ui.SetFXCatchPosByID(targetChairID, UIView.transform);
                // Only x and y come from the page's seat position; z is forced to -10.
                transform.position = new Vector3(vPos.x, vPos.y, -10);
            }

            UIView.SetUIMonster(monsterKindID);
            UIView.SetScoreNumber(number);
            UIView.SetMultNum(multNum);
            
            
            
            if (targetChairID == Singleton<RoomContextManager>.Instance.MainUserInfo.chairID)
            {
                // The coin burst is placed at the main camera's x and y, with z of -10, rather
                // than at the seat.
                m_pCoinMainUserPos.Set(UGUIUtils.MainCam.transform.position.x,UGUIUtils.MainCam.transform.position.y,-10);
                Pcoin.transform.position = m_pCoinMainUserPos;
                Pcoin.gameObject.SetActive(true);
                Pcoin.Play();
            }
            else
            {
                Pcoin.gameObject.SetActive(false);
            }
            
            
            Sequence sequence = DOTween.Sequence(); //DOTween动画序列
            // localScale is set just before the sequence. The view grows from VOpenInitScale to
            // VOpenScaleA in 0.15 s, then settles to one in 0.07 s, so the pop lasts 0.22 s.
            UIView.transform.localScale = UIConfig.VOpenInitScale;

            sequence
                .Append(UIView.transform.DOScale(UIConfig.VOpenScaleA, 0.15f)) //进行缩小
                .Append(UIView.transform.DOScale(Vector3.one, 0.07f)); //还原

            AudioManager.Instance.PlaySoundEffect(AudioManager.Instance.BigMCatch);
            
            // The lifetime timer starts only after all setup, tween and sound are started.
            StartCoroutine(WaitDisappear());
        }

        private IEnumerator WaitDisappear()
        {
            yield return new WaitForSeconds(GlobalConfigDataManager.FXCatchLiveTime);

            if (null != UIView)
            {
                ViewFactory.ReleaseView(UIView);
            }

            UIView = null;
            // The effect is released last, so its view is already freed when the pool takes it
            // back.
            ViewFactory.ReleaseView(this);
        }
    }
}
