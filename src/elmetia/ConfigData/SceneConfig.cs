/*
 * String keys for scene backgrounds; each value equals its constant name, so nameof on the
 * constant gives the same text.
 */
namespace ElmeTia.ConfigData
{
    public class SceneConfig
    {
        public const string SceneBG_Login = "SceneBG_Login";
        public const string SceneBG_Home = "SceneBG_Home";
        public const string SceneBG_GameMapBasic = "SceneBG_GameMapBasic";
        public const string SceneBG_ClimbTowerLevels = "SceneBG_ClimbTowerLevels";
        public const string SceneBG_FarmGameMap = "SceneBG_FarmGameMap";
    }
}
