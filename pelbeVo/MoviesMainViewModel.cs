using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The movies sample's sections, each a row of movies.
    /// </summary>
    public class MoviesMainViewModel
    {
        public MoviesMainViewModel()
        {
            SampleData.Load(this);
        }

        public List<Section> Sections { get; set; }

        public class Section
        {
            public string Title { get; set; }

            public List<FlowMovieData> Movies { get; set; }
        }
    }
}
