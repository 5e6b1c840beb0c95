using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The messages of a chat page; the page's name selects its data (null: the chat list).
    /// </summary>
    public class ChatMessagesListViewModel
    {
        public ChatMessagesListViewModel(string page)
        {
            SampleData.Load(this, page);
        }

        public List<Message> Messages { get; set; }

        public class Message
        {
            public bool IsInbound { get; set; }

            public string Body { get; set; }

            public string When { get; set; }

            public bool IsRead { get; set; }

            public Contact From { get; set; }
        }

        public class Contact
        {
            public string Name { get; set; }

            public string Avatar { get; set; }
        }
    }
}
