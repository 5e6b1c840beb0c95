using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The social samples' data: a person's related friends and gallery images (null: the one set).
    /// </summary>
    public class SocialViewModel
    {
        public SocialViewModel(string page)
        {
            SampleData.Load(this, page);
        }

        public Relations Related { get; set; }

        public class Relations
        {
            public List<Friend> Friends { get; set; }

            public List<string> Images { get; set; }
        }

        public class Friend
        {
            public string Name { get; set; }

            public string Avatar { get; set; }
        }
    }
}
