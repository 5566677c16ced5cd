/*
 * Rebuilds today's tower ranking rows from the climb tower module each time the view is enabled.
 * Rows past the end of the list are hidden. Each filled row gets a 1-based rank, a flag for the
 * logged-in user, and a rank sprite.
 */
using System.Collections.Generic;
using SysaRix;
using SysaRix.EG_Unity.UI;
using gameServer.tower.s2c;
using ElmeTia.ClientServices;
using ElmeTia.Module;
using UnityEngine;

namespace ElmeTia.UI.ClimbTowerGame
{
    public class ViewTodayRankingList : UIViewUnit
    {
        public List<Sprite> RankNumSprites;
        public List<Sprite> RankIconSprites;

        public List<Today.ViewItemRankUnit> VIRUs;

        private void OnEnable()
        {
            RefreshContent();
        }

        public void RefreshContent()
        {
            var list = Singleton<ModuleManager>.Instance.GetModule<ClimbTowerGameModule>().TowerRanking.todayList;

            var count = list.Count;

            for (var i = 0; i < VIRUs.Count; i++)
            {
                if (i >= count)
                {
                    VIRUs[i].SetVisible(false);
                }
                else
                {
                    // Matching the entry's userID against the logged-in user's ID selects that
                    // row's highlight background.
                    var isMainUser = list[i].userID == Singleton<LoginOnlineManager>.Instance.MainUserData.loginSuccess.userID;
                    // Indices 0 to 2 take RankIconSprites[i]. From index 3 on, RankNumSprites[i -
                    // 3] is used, so rank 4 takes the first number sprite. Both lists must cover
                    // every filled row.
                    if (i < 3)
                    {
                        VIRUs[i].SetData(isMainUser, i + 1, RankIconSprites[i], list[i].nickName,
                            list[i].faceID, list[i].memberOrder, list[i].sceneNum, list[i].lastUseTime);
                    }
                    else
                    {
                        VIRUs[i].SetData(isMainUser, i + 1, RankNumSprites[i - 3], list[i].nickName,
                            list[i].faceID, list[i].memberOrder, list[i].sceneNum, list[i].lastUseTime);
                    }

                    VIRUs[i].SetVisible(true);
                }
            }
        }
    }
}
