/*
 * Plain data holder for one employee's annual and casual balances at a plant for a year, keyed by
 * Id and Serial.
 */
namespace pelbeVo
{
    public class AzureBalances
    {
        public string Id { get; set; }
        public string Employee { get; set; }
        public string Plant { get; set; }
        public double AnnualBalance { get; set; }
        public double CasualBalance { get; set; }
        public double Year { get; set; }
        public int Serial { get; set; }
    }
}
