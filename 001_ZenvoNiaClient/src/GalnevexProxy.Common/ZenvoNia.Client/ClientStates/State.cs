/*
 * Enumerates client connection states, from waiting and first connection through reconnection,
 * certification, socket error and closing.
 */
namespace ZenvoNia.Client.ClientStates
{
    public enum State
    {
        None,
        Wait,//Open, Close
        FirstConnection,
        ReConnection,
        ReConnectionWait,
        Connected,
        Certified,
        SocketError,
        Closing,
        Closed
    }
}
