/*
 * Pairs an article page's view model with the data classes its lists hold: ArticleCard for the
 * info cards, and ArticleComment with its ArticleCommentAuthor for the comments.
 */
using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// An article page's article, gallery, related articles, cards and comments; the page's name
    /// selects its data.
    /// </summary>
    public class ComplexArticleDetailViewModel
    {
        public ComplexArticleDetailViewModel(string page)
        {
            // Every property has a public setter so that Load, given this instance, can assign it;
            // any property it leaves unset stays null.
            SampleData.Load(this, page);
        }

        public ArticleData Article { get; set; }

        public List<ArticleData> Gallery { get; set; }

        public List<ArticleData> Related { get; set; }

        public List<ArticleCard> Cards { get; set; }

        /// <summary>
        /// These are ArticleComment objects with an author, not the Comments class that ArticleData
        /// uses.
        /// </summary>
        public List<ArticleComment> Comments { get; set; }
    }

    public class ArticleCard
    {
        public string Icon { get; set; }

        public string Value { get; set; }

        public string Description { get; set; }
    }

    public class ArticleComment
    {
        public ArticleCommentAuthor From { get; set; }

        public string Body { get; set; }

        public string When { get; set; }
    }

    public class ArticleCommentAuthor
    {
        public string Name { get; set; }

        public string Avatar { get; set; }
    }
}
