// Stands in for NetParamLibCS.SendBehavior (outside library): how the server passes a parameter's changes on. The callers
// spell it in several generations of names; each member they use is here once, passed on as a number.
namespace NetParamLibCS
{
    public enum SendBehavior
    {
        PeriodicAndOutOfBandOnChange = 0,
        ON_CHANGE = 1,
        MULTIPLE_VIEWER = 2,
        Reliable = 3,
        SEND_WHEN_CHANGING = 4,
        SEND_ONLY = 5,
        SendImmediately = 6,
        CREATE_EMPTY_EVENT = 7,
        SB_PROPAGATE = 8,
        SERVER_ONLY = 9,
        ON_CHANGED_ADMIN = 10,
        WhenStarted = 11,
        DISTRIBUTE_EDIT = 12,
        SingleSendToFromAllExceptSender = 13,
        SEND_ON_CHANGE = 14,
        ON_CHANGE_ONLY = 15,
        OEM_SEND_ALWAYS = 16,
        CHAIN = 17,
        send_Always = 18,
        RemoveQueueSend = 19,
        OTHER_CLIENTS = 20,
    }
}
