/*
 * Holds the SignalR hub connection of the signed-in session; logout disconnects it.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;

namespace LiveCaptureCommons.Services
{
    public class MeventService
    {
        private static MeventService instance;

        public static MeventService Instance => instance ?? (instance = new MeventService());

        public HubConnection Hub { get; set; }

        public void DisconnectHub()
        {
            HubConnection hub = Hub;
            Hub = null;
            if (hub != null)
                Task.Run(hub.DisposeAsync);
        }
    }
}
