namespace pelbeVo
{
    /// <summary>
    /// Two view models as one binding context, for pages whose tabs show social data and chat.
    /// </summary>
    public class ViewModel<T1, T2>
    {
        public ViewModel(T1 social, T2 chat)
        {
            Social = social;
            Chat = chat;
        }

        public T1 Social { get; }

        public T2 Chat { get; }
    }
}
