using O.BizControl.Block;
using Xunit;

namespace Tests
{
    public class SmokeTests
    {
        [Fact]
        public void ExampleWindowLoadsFunds()
        {
            using (var host = new Host())
            {
                Assert.True(host.Order<ComboFund>("cmbFund").ComboBox.Items.Count > 0);
            }
        }

        [Fact]
        public void ExampleWindowLoadsAgain()
        {
            using (var host = new Host())
            {
                Assert.True(host.Order<ComboFund>("cmbFund").ComboBox.Items.Count > 0);
            }
        }
    }
}
