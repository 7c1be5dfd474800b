/*
 * Tests SqlService's queries and updates against a real database seeded through TestDb. Each test
 * inserts jobs or schemes, calls one service method and checks ids, order, paging or column
 * values. The last number passed to AddJob and AddScheme fixes the newest-first order, with higher
 * numbers first.
 */
using System.Collections.Generic;
using System.Linq;
using WelsaZa.DAL;
using WelsaZa.models;
using Xunit;

namespace WelsaZa.Tests
{
    // Each test uses its own software/company, so the tests share the database without seeing each other's rows.
    public class SqlServiceTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own SqlService.
        /// </summary>
        private readonly SqlService service = new SqlService();

        // The still-image and panorama tabs: MainWindow.N_Get_XiaoGuoTu_Data and the scroll loader.
        [Fact]
        public void GetJobList_FiltersByCustomerTypeAndName_AndPagesNewestFirst()
        {
            TestDb.AddJob("list-1", "客厅 A", "MAX", "LIST", 1, 1);
            TestDb.AddJob("list-2", "卧室 B", "MAX", "LIST", 1, 2);
            TestDb.AddJob("list-3", "客厅 C", "MAX", "LIST", 1, 3);
            TestDb.AddJob("list-4", "客厅 D", "MAX", "LIST", 1, 4);
            TestDb.AddJob("list-pano", "客厅 全景", "MAX", "LIST", 2, 5);
            TestDb.AddJob("list-other-company", "客厅 E", "MAX", "OTHER", 1, 6);
            TestDb.AddJob("list-other-soft", "客厅 F", "SU", "LIST", 1, 7);

            // The arguments are software, job type, name filter, company, page size and page
            // index. Of the type-1 MAX/LIST jobs, three contain 客厅: list-4, list-3 and list-1,
            // newest first. A page size of 2 therefore puts list-4 and list-3 on page 1 and list-1
            // on page 2.
            List<tb_Jobs> page1 = service.GetJobList("MAX", 1, "客厅", "LIST", 2, 1);
            List<tb_Jobs> page2 = service.GetJobList("MAX", 1, "客厅", "LIST", 2, 2);
            // An empty name filter matches every name, so all four type-1 jobs come back while the
            // other-company and other-software rows stay out.
            List<tb_Jobs> all = service.GetJobList("MAX", 1, "", "LIST", 25, 1);
            // Type 2 selects only the panorama job.
            List<tb_Jobs> panoramas = service.GetJobList("MAX", 2, "", "LIST", 25, 1);

            Assert.Equal(new[] { "list-4", "list-3" }, page1.Select(x => x.jobid));
            Assert.Equal(new[] { "list-1" }, page2.Select(x => x.jobid));
            Assert.Equal(new[] { "list-4", "list-3", "list-2", "list-1" }, all.Select(x => x.jobid));
            Assert.Equal(new[] { "list-pano" }, panoramas.Select(x => x.jobid));

            // The assertions that follow each check one column of the seeded list-4 row as mapped
            // onto tb_Jobs.
            tb_Jobs job = page1[0];
            Assert.Equal("客厅 D", job.jobName);
            Assert.Equal("http://127.0.0.1/img/list-4.jpg", job.imagepath);
            Assert.Equal(6, job.RenderStatus);
            Assert.Equal("md5-list-4", job.MD5);
            Assert.Equal("server-a", job.FileServer);
            Assert.Equal("render-1", job.ReallyServer);
            Assert.Equal("title-list-4", job.N_ShowTitle);
        }

        [Fact]
        public void GetJobList_NameMatchingNothing_IsEmpty()
        {
            TestDb.AddJob("none-1", "客厅", "MAX", "NONE", 1, 1);

            // A filter that matches no name gives an empty list, not null.
            Assert.Empty(service.GetJobList("MAX", 1, "厨房", "NONE", 25, 1));
        }

        // The scheme tab: MainWindow.N_Get_FangAnTu_Data passes the software as the user.
        [Fact]
        public void GetFanganList_SearchesAndPagesNewestFirst()
        {
            TestDb.AddScheme("fa-1", "别墅方案", "MAX", "FANG", 1);
            TestDb.AddScheme("fa-2", "公寓方案", "MAX", "FANG", 2);
            TestDb.AddScheme("fa-3", "别墅二期", "MAX", "FANG", 3);
            TestDb.AddScheme("fa-other", "别墅三期", "MAX", "OTHER", 4);

            // The arguments are software, company, name filter, page size and page index. 别墅
            // matches fa-1 and fa-3, since fa-2 is 公寓 and fa-other belongs to another company.
            // With one row per page, fa-3 is on page 1 and fa-1 on page 2.
            List<Programme> page1 = service.GetFanganList("MAX", "FANG", "别墅", 1, 1);
            List<Programme> page2 = service.GetFanganList("MAX", "FANG", "别墅", 1, 2);
            List<Programme> all = service.GetFanganList("MAX", "FANG", "", 25, 1);

            Assert.Equal(new[] { "fa-3" }, page1.Select(x => x.Panoramaid));
            Assert.Equal(new[] { "fa-1" }, page2.Select(x => x.Panoramaid));
            Assert.Equal(new[] { "fa-3", "fa-2", "fa-1" }, all.Select(x => x.Panoramaid));
            Programme scheme = page1[0];
            Assert.Equal("别墅二期", scheme.panoramaname);
            Assert.Equal("http://127.0.0.1/pano/fa-3", scheme.PanoramaUrl);
            Assert.Equal("fa-3.jpg", scheme.MapPic);
            Assert.Equal("http://127.0.0.1/map/fa-3.jpg", scheme.MapUrlPic);
            Assert.Equal("2027-01-01", scheme.Effective);
        }

        // Window_ContentRendered opens the tab of the customer's newest job.
        [Fact]
        public void GetPanoJobScalar_GivesNewestJobsType_OrEmpty()
        {
            TestDb.AddJob("scalar-1", "a", "MAX", "SCALAR", 1, 1);
            TestDb.AddJob("scalar-2", "b", "MAX", "SCALAR", 2, 2);

            // The customer's newest job is type 2, returned as the string "2", and a customer with
            // no jobs gives an empty string.
            Assert.Equal("2", service.GetPanoJobScalar("MAX", "SCALAR"));
            Assert.Equal("", service.GetPanoJobScalar("MAX", "NOBODY"));
        }

        // 批量删除 on the tiles.
        [Fact]
        public void Delete_RemovesExactlyThatJobOrScheme()
        {
            TestDb.AddJob("del-1", "a", "MAX", "DEL", 1, 1);
            TestDb.AddJob("del-2", "b", "MAX", "DEL", 1, 2);
            TestDb.AddScheme("del-fa-1", "a", "MAX", "DEL", 1);
            TestDb.AddScheme("del-fa-2", "b", "MAX", "DEL", 2);

            // Each delete returns 1 affected row, and the lists afterwards show that only the
            // named job and the named scheme were removed.
            Assert.Equal(1, service.DeleteJob("del-1"));
            Assert.Equal(1, service.DeleteFangAn("del-fa-2"));

            Assert.Equal(new[] { "del-2" }, service.GetJobList("MAX", 1, "", "DEL", 25, 1).Select(x => x.jobid));
            Assert.Equal(new[] { "del-fa-1" }, service.GetFanganList("MAX", "DEL", "", 25, 1).Select(x => x.Panoramaid));
        }

        // 上线/下线 on the scheme tab.
        [Fact]
        public void ShangXianXiaXian_FlipsAndFlipsBack()
        {
            TestDb.AddScheme("online-1", "a", "MAX", "ONLINE", 1);
            TestDb.AddScheme("online-2", "b", "MAX", "ONLINE", 2);

            // Seeded schemes read as online, so the first call sets online-1 to 0 while online-2
            // stays 1, and the second call restores 1.
            service.ShangXianXiaXian("online-1");
            Assert.Equal(0, System.Convert.ToInt32(TestDb.Scalar("SELECT IsOnline FROM tb_Programme WHERE Panoramaid = @p0", "online-1")));
            Assert.Equal(1, System.Convert.ToInt32(TestDb.Scalar("SELECT IsOnline FROM tb_Programme WHERE Panoramaid = @p0", "online-2")));

            service.ShangXianXiaXian("online-1");
            Assert.Equal(1, System.Convert.ToInt32(TestDb.Scalar("SELECT IsOnline FROM tb_Programme WHERE Panoramaid = @p0", "online-1")));
        }

        // 全景编辑 with several panoramas.
        [Fact]
        public void GetServicePanoramas_ReturnsEditorAddress_OrErrorTextWithoutIds()
        {
            // The comma in p1,p2 arrives percent-encoded as %2C. An empty list gives non-empty
            // text with no http in it, so a caller can tell the error from an address.
            string url = service.GetServicePanoramas("MAX", "p1,p2", "ACME");
            string error = service.GetServicePanoramas("MAX", "", "ACME");

            Assert.StartsWith("http://127.0.0.1:5080/panoedit?ids=p1%2Cp2&", url);
            Assert.Contains("soft=MAX", url);
            Assert.Contains("company=ACME", url);
            Assert.DoesNotContain("http", error);
            Assert.NotEmpty(error);
        }
    }
}
