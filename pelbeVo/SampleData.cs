using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace pelbeVo
{
    /// <summary>
    /// Fills a sample view model from its data file, the embedded SampleData/&lt;ViewModel&gt;.json.
    /// </summary>
    public static class SampleData
    {
        /// <summary>
        /// With a page name ("ArticlesFeedPage.xaml"), the page's entry of the file is read;
        /// without one, the top level of the file.
        /// </summary>
        public static void Load(object viewModel, string page = null)
        {
            using (var stream = typeof(SampleData).Assembly.GetManifestResourceStream("pelbeVo.SampleData." + viewModel.GetType().Name + ".json"))
            using (var reader = new StreamReader(stream))
            {
                var data = JObject.Parse(reader.ReadToEnd());
                JsonConvert.PopulateObject((page == null ? data : data[page]).ToString(), viewModel);
            }
        }
    }
}
