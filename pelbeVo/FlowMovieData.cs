using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// A movie of the movies sample: its poster (Source) and what its detail page shows.
    /// </summary>
    public class FlowMovieData
    {
        public string Title { get; set; }

        public string Source { get; set; }

        public string Description { get; set; }

        public List<string> Tags { get; set; }

        /// <summary>
        /// The captions of the movie's facts, one for each of InfoValues.
        /// </summary>
        public List<string> InfoTitles { get; set; }

        public List<string> InfoValues { get; set; }
    }
}
