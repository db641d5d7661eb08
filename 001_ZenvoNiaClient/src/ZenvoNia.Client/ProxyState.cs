/*
 * Steps of the proxy flow; GalnevexProxyClient advances by incrementing the value, so member order
 * defines the sequence.
 */
namespace ZenvoNia.Client
{
    public enum ProxyState
    {
        None = 0,
        ResourcePatchStart,
        ResourcePatch,
        ResourcePatchEnd,
        DataPatchStart,
        DataPatch,
        DataPatchEnd,
        FindServer,
        End,
        Version,
        Download,
        Check
    }
}
