using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The articles of an article list page; the page's name selects its data (null: the plain list).
    /// </summary>
    public class ArticlesListViewModel
    {
        public ArticlesListViewModel(string page)
        {
            SampleData.Load(this, page);
        }

        public List<ArticleData> List { get; set; }
    }
}
