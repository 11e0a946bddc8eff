/*
 * Opens TCP connections on request and keeps the open ones in a list. A failed connect is logged
 * and its client disposed. Counting the clients prunes connections the peer has closed, and
 * destroying the component disposes all of them.
 */
using System.Collections.Generic;
using System.Net.Sockets;

namespace LuaFramework
{
    /// <summary>
    /// Keeps the connections to the game server.
    /// </summary>
    public class NetworkManager : Manager
    {
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public void SendConnect(string host, int port)
        {
            TcpClient client = new TcpClient();
            try
            {
                // Connect blocks the calling thread until it succeeds or fails; only
                // SocketException is caught here, and any other exception reaches the caller.
                client.Connect(host, port);
                clients.Add(client);
            }
            catch (SocketException e)
            {
                Util.LogError("NetworkManager: connect " + host + ":" + port + " " + e.Message);
                client.Dispose();
            }
        }

        /// <summary>
        /// The connections still open; one the server closed is dropped.
        /// </summary>
        public int getClientCount()
        {
            clients.RemoveAll(client =>
            {
                Socket socket = client.Client;
                // A zero-timeout poll reports readable when data is waiting or the peer has
                // closed; readable with no bytes available means closed, so a connection with
                // unread data is kept.
                bool closed = socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0;
                if (closed) client.Dispose();
                return closed;
            });
            return clients.Count;
        }

        void OnDestroy()
        {
            foreach (TcpClient client in clients) client.Dispose();
            clients.Clear();
        }
    }
}
