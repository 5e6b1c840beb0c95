using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The two card strips of the articles browser.
    /// </summary>
    public class ArticlesBrowserViewModel
    {
        public ArticlesBrowserViewModel()
        {
            SampleData.Load(this);
        }

        public List<ArticleData> Articles { get; set; }

        public List<ArticleData> Related { get; set; }
    }
}
