// Stand-in for the game's servers: the game rooms (filled in with the game's jobs).
namespace ElmeTia.Servers
{
    public partial class ServerHost
    {
        private void RegisterGame() { }

        private void RegisterRoom(Link room, uint nodeID) { }
    }
}
