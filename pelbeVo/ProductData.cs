namespace pelbeVo
{
    /// <summary>
    /// A product of the product lists and of the product view.
    /// </summary>
    public class ProductData
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Manufacturer { get; set; }

        public string Description { get; set; }

        public string Image { get; set; }

        public double Price { get; set; }

        public int RatingMax { get; set; }

        public int RatingValue { get; set; }
    }
}
