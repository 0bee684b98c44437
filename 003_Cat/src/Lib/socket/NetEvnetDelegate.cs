/*
 * Two return-code sets for network event callbacks: one only decides removal, the other also
 * reports whether the event matched.
 */
namespace Cat.Lib.socket
{
    /// <summary>
    /// 网络事件回调方法，根据返回值会有略微的调度工作，根据返回值参与调度。
    /// </summary>
    public enum NetEventDelegateReturnA
    {
        Remove = 1,
        NotRemove = 2,
    }

    /// <summary>
    /// 网络事件回调方法，根据返回值会有略微的调度工作，根据返回值参与调度。
    /// </summary>
    public enum NetEventDelegateReturnB
    {
        Match = 1,
        MatchRemove = 2,
        NotMatch = 3,
        NotMatchRemove = 4,
    }
}
