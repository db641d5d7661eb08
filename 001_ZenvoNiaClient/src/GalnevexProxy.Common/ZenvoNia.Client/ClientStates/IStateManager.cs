/*
 * Declares the one operation for switching the client to another State.
 */
namespace ZenvoNia.Client.ClientStates
{
    public interface IStateManager
    {
        void ChangeState(State state);
    }
}
