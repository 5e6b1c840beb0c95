/*
 * Holds an article and its comments as plain settable properties, with no logic of its own.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace pelbeVo
{
    /// <summary>
    /// An article of the samples, with its comments and related articles.
    /// </summary>
    public class ArticleData
    {
        public string BackgroundImage { get; set; }

        public string Title { get; set; }

        public string Section { get; set; }

        public string When { get; set; }

        public string Avatar { get; set; }

        public string Author { get; set; }

        public string QuoteAuthor { get; set; }

        public int Likes { get; set; }

        public int Followers { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// Unlike Related, this is an ObservableCollection, so a bound list sees comments added or
        /// removed after binding.
        /// </summary>
        public ObservableCollection<Comments> Comments { get; set; }

        /// <summary>
        /// Uses the same type, so a related article may carry its own Related list.
        /// </summary>
        public List<ArticleData> Related { get; set; }
    }

    public class Comments
    {
        public int ID { get; set; }

        public string Comment { get; set; }
    }
}
