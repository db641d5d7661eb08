/*
 * Step identifiers for the one-object-per-step proxy flow, used by BaseProxyState and
 * FindServerState.
 */
namespace ZenvoNia.Client.ProxyStates
{
    public enum ProxyState
    {
        None,
        Start,
        DataPatchList,
        DataPatch,
        DataPatchEnd,

        FindServer,
        End
    }
}
