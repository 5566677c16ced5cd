/*
 * Unity layer indices for GameObject.layer; a mask is 1 << index, so Layer_GameBtn 12 gives 4096.
 */
namespace ElmeTia.ConfigData
{
    public class UnityLayerConfig
    {
        public const int Layer_Default = 0;
        public const int Layer_TransparentFX = 1;
        public const int Layer_IgnoreRaycast = 2;
        public const int Layer_Water = 3;
        public const int Layer_UI = 5;
        public const int Layer_PostProcessing = 8;
        public const int Layer_GameInteractive = 11;
        public const int Layer_GameBtn = 12;
    }
}
