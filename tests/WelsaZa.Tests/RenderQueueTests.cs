/*
 * Tests the render-queue path from end to end. FileHelper.IniReadValue reads the server address
 * from the shipped cloudrender.ini. GetJobs then goes through CommonServiceHelper's runtime SOAP
 * proxy, and a JSON round trip turns the untyped result into JobReturnResult.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using order.Helper;
using WelsaZa.Helper;
using WelsaZa.Model;
using Xunit;

namespace WelsaZa.Tests
{
    // MainWindow.N_GetCloud_Ini reads the render servers, N_Get_PaiDui asks each for its queue.
    public class RenderQueueTests
    {
        /// <summary>
        /// Climbs five folders from the test output folder to src, and the trailing slash lets file
        /// names be appended directly.
        /// </summary>
        private static readonly string SrcDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/"));

        [Fact]
        public void GetJobs_ThroughDynamicProxy_GivesCountAndPlaces()
        {
            // tests/run.sh starts the render-server stand-in on this queue file; it reads it on every call.
            File.WriteAllText(Environment.GetEnvironmentVariable("WELSAZA_QUEUE_FILE"),
                "# jobid process creation-time\njob-a max 2026-12-01T09:00:00\njob-b 0 2026-12-01T09:05:00\njob-c 0 2026-12-01T09:06:00\n");
            string server = FileHelper.IniReadValue("RenderServer", "Server1", SrcDir + "cloudrender.ini");

            object retObj = new CommonServiceHelper(server + "/CloudRenderService.asmx", "CloudRenderService", "CloudRenderService").InvokeWebService("GetJobs", null);
            // The proxy returns an object of a runtime-built type, so serialising and then
            // deserialising maps it onto JobReturnResult by matching property names.
            JobReturnResult jobResult = JsonConvert.DeserializeObject<JobReturnResult>(JsonConvert.SerializeObject(retObj));

            // The '#' header line is skipped, which leaves three jobs numbered 1 to 3 in file
            // order.
            Assert.Equal(3, jobResult.JobCount);
            Assert.Equal(new[] { "job-a", "job-b", "job-c" }, jobResult.Jobs.Select(x => x.JobId));
            Assert.Equal(new[] { 1, 2, 3 }, jobResult.Jobs.Select(x => x.PreCount));
            Assert.Equal("max", jobResult.Jobs[0].Process);
            Assert.Equal(new DateTime(2026, 12, 1, 9, 5, 0), jobResult.Jobs[1].CreationTime);
        }

        [Fact]
        public void InvokeWebService_ServerNotAnswering_Throws()
        {
            CommonServiceHelper csh = new CommonServiceHelper("http://127.0.0.1:9/CloudRenderService.asmx", "CloudRenderService", "CloudRenderService");

            // ThrowsAny accepts any exception subtype, because the exact failure depends on where
            // the unanswered call breaks.
            Assert.ThrowsAny<Exception>(() => csh.InvokeWebService("GetJobs", null));
        }

        [Fact]
        public void IniReadValue_ReadsShippedIni_AndGivesEmptyForMissingKeyOrFile()
        {
            string ini = SrcDir + "cloudrender.ini";

            Assert.Equal("http://127.0.0.1:5080", FileHelper.IniReadValue("RenderServer", "Server1", ini));
            Assert.Equal("本机渲染服务器", FileHelper.IniReadValue("ServerName", "Name1", ini));
            // A key missing from its section, a key asked for in the wrong section and a missing
            // file each give an empty string rather than throwing.
            Assert.Equal("", FileHelper.IniReadValue("RenderServer", "Server2", ini));
            Assert.Equal("", FileHelper.IniReadValue("ServerName", "Server1", ini));
            Assert.Equal("", FileHelper.IniReadValue("RenderServer", "Server1", SrcDir + "missing.ini"));
        }
    }
}
