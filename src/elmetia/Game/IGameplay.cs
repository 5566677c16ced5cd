namespace ElmeTia.Game
{
    /// <summary>A game mode (the hammer rooms, the climb tower): its core and its main player.</summary>
    public interface IGameplay
    {
        ElmeTiaGameCoreHandler HMGameCoreHandler { get; }
        IMainGamePlayer IMainGamePlayer { get; }
    }

    /// <summary>The player's own seat in a game mode: input handling and the bet.</summary>
    public interface IMainGamePlayer
    {
        HMMainGamePlayerHandler HMMainGamePlayerHandler { get; }
        int GetBulletMultiple();
        void SetBulletMultiple(int mult);
        bool IsCanChangeMult();
    }
}
