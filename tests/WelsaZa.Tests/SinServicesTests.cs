using WelsaZa.panoceshi;
using Xunit;

namespace WelsaZa.Tests
{
    public class SinServicesTests
    {
        // 全景编辑 with one panorama: MainWindow.QuanJinBianJi calls OpenSinNotMap(id, company).
        [Fact]
        public void OpenSinNotMap_ReturnsEditorAddressForThatId()
        {
            string url = new SinServicesSoapClient().OpenSinNotMap("pano-7", "ACME");

            Assert.StartsWith("http://127.0.0.1:5080/panoedit?id=pano-7&", url);
            Assert.Contains("company=ACME", url);
        }
    }
}
