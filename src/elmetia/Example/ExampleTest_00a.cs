/*
 * Loads two sprites through ResourceManager into the assigned UI images at startup, after the
 * shared debug logger is set to log with timestamps and not save to disk. BigLog and RegexTest are
 * extra checks: one floods the logger with formatted lines, the other strips file paths from
 * stack-trace text.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace ElmeTia.Example
{
    public class ExampleTest_00a : MonoBehaviour
    {
        /// <summary>
        /// Assigned in the Inspector; if either field is left empty, DLTest throws on the sprite
        /// assignment.
        /// </summary>
        public Image UIImage;
        public Image UIImage02;

        // Use this for initialization
        void Start()
        {
            // These flags are set before DLTest runs, so any logging during the asset loads uses
            // them.
            SysaRix.EG_Debuger.DebugHelper.EnableLog = true;
            SysaRix.EG_Debuger.DebugHelper.EnableTime = true;
            SysaRix.EG_Debuger.DebugHelper.EnableSave = false;

            DLTest();
        }

        // Update is called once per frame
        void Update()
        {
        }

        void DLTest()
        {
            Sprite logo = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>("test_A/logo", true);
            UIImage.sprite = logo;

            Sprite logo2 = SysaRix.EG_Unity.ResourceManager.LoadAsset<Sprite>("test_A/logo2", true);
            UIImage02.sprite = logo2;
        }

        void BigLog()
        {
            // Writes 100 lines, each filling three format placeholders.
            for (int i = 0; i < 100; ++i)
            {
                SysaRix.EG_Debuger.DebugHelper.Log("log tset tset tset  set s etse werwhor snf oiwer owiheohfoweo oiwjeofjowe,{0}, {1}, {2}", "wefwfwfe", "werdfsdfsdf", "sdfwefsdf");
            }
        }

        void RegexTest()
        {
            string mat = @"ElmeTia.UI.ViewMainUserInfo.SetUserInfo (System.Int32 imageHeadID, System.Int32 userLv, System.String nickname) (at Assets/ElmeTia/Module/Home/UI/ViewMainUserInfo.cs:34)->ElmeTia.UI.UIHomePage.RefreshData () (at Assets/ElmeTia/Module/Home/UI/UIHomePage.cs:145)->ElmeTia.UI.UIHomePage.OnOpen (System.Object arg) (at Assets/ElmeTia/Module/Home/UI/UIHomePage.cs:102)->";

            // The lookbehind "(at" and the lazy match up to ':' or the end remove only the path
            // text, so "(at Assets/ElmeTia/Module/Home/UI/ViewMainUserInfo.cs:34)" becomes
            // "(at:34)".
            Debug.Log(Regex.Replace(mat, @"(?<=\(at).*?(?=(:|$))", ""));
        }
    }
}
