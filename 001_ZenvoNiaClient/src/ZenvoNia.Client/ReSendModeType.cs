/*
 * Enumerates the resend modes Auto, Manual and Retry; Auto is zero, the default value.
 */
namespace ZenvoNia.Client
{
    public enum ReSendModeType
    {
        Auto = 0,
        Manual,
        Retry
    }
}
