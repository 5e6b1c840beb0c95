// The HR web service through HrManger, against the HrServer stand-in that .ci/run starts.
using System.Threading.Tasks;
using Xunit;

namespace pelbeVo.Tests
{
    public class HrServiceTests
    {
        [Fact]
        public async Task UnknownEmployeeIsNotFound()
        {
            Assert.Equal("Sadat", (await HrManger.DefaultManager.GetEmployeeDataAsync("20002"))?.Site);
            Assert.Null(await HrManger.DefaultManager.GetEmployeeDataAsync("99999"));
        }
    }
}
