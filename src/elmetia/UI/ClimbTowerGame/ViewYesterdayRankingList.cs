/*
 * Rebuilds yesterday's tower ranking rows each time the view is enabled, using the same hide,
 * highlight and sprite rules as today's list. Each row is given a score, face and VIP order
 * instead of a stage and time.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.EG_Unity.UI;
using gameServer.tower.s2c;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using ElmeTia.UI.RankingList;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.UI.ClimbTowerGame
{
    public class ViewYesterdayRankingList : UIViewUnit
    {
        public List<Sprite> RankNumSprites;
        public List<Sprite> RankIconSprites;

        public List<ViewItemRankUnit> VIRUs;

        private void OnEnable()
        {
            RefreshContent();
        }

        public void RefreshContent()
        {
            var list = Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().TowerRanking.yesterdayList;
            var count = list.Count;
            
            for (int i = 0; i < VIRUs.Count; i++)
            {
                if (i >= count)
                {
                    // An empty list hides every row. A list longer than VIRUs is cut at the number
                    // of rows.
                    VIRUs[i].SetVisible(false);
                }
                else
                {
                    var isMainUser = list[i].userID == Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID;
                    // Ranks 1 to 3 use the icon sprites by index. From rank 4 on, the number
                    // sprite at i - 3 is used, so rank 5 takes RankNumSprites[1].
                    if (i < 3)
                    {
                        VIRUs[i].SetData(isMainUser, i + 1, RankIconSprites[i], list[i].nickName,
                            list[i].score, list[i].faceID, list[i].memberOrder);
                    }
                    else
                    {
                        VIRUs[i].SetData(isMainUser, i + 1, RankNumSprites[i - 3], list[i].nickName,
                            list[i].score, list[i].faceID, list[i].memberOrder);
                    }

                    VIRUs[i].SetVisible(true);
                }
            }
        }
    }
}
