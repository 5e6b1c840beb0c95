// Stand-in for Com.OneSignal (the push service can't be had here): init reaches no service; tags are kept in memory.
using System.Collections.Generic;

namespace Com.OneSignal
{
    public class OneSignal
    {
        readonly Dictionary<string, string> tags = new Dictionary<string, string>();

        public static OneSignal Current { get; } = new OneSignal();

        // The tags this device was given, as the push service would hold them.
        public IReadOnlyDictionary<string, string> Tags => tags;

        public Builder StartInit(string appId) => new Builder();

        public void SendTags(IDictionary<string, string> tags)
        {
            foreach (var tag in tags)
                this.tags[tag.Key] = tag.Value;
        }

        public class Builder
        {
            // There is no push service to register with.
            public void EndInit()
            {
            }
        }
    }
}
