/*
 * Reads and changes the tb_Jobs and tb_Programme tables over MySQL, and passes the multi-panorama
 * edit request to the SOAP service client. Every method opens its own connection from connStr,
 * binds all inputs as parameters, and disposes connection, command and reader before it returns,
 * so an instance holds no open state and can be made per call, as the UI cards do. Both list
 * methods filter by owner fields and a name substring, sort newest first with the id as
 * tie-breaker, then page with LIMIT offset, count. Deletes and the online toggle go through
 * Execute with a single @Id.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using MySqlConnector;
using WelsaZa.models;
using WelsaZa.panoceshi;

namespace WelsaZa.DAL
{
    /// <summary>
    /// 数据访问：作品（tb_Jobs）和方案（tb_Programme），结构见 DAL/schema.sql
    /// </summary>
    public class SqlService
    {
        /// <summary>
        /// Read from the "WelsaZa" connection string entry each time a SqlService is constructed;
        /// if that entry is missing the indexer yields null and construction throws
        /// NullReferenceException.
        /// </summary>
        private readonly string connStr = ConfigurationManager.ConnectionStrings["WelsaZa"].ConnectionString;

        #region 作品
        /// <summary>
        /// 分页获取作品，按创建时间倒序
        /// </summary>
        /// <param name="Softwares">软件</param>
        /// <param name="RenderType">1 效果图 2 全景图</param>
        /// <param name="JobName">名称包含的文字，"" 为全部</param>
        /// <param name="Client">公司</param>
        /// <param name="pagecount">每页条数</param>
        /// <param name="pageindex">页码，从 1 开始</param>
        /// <returns></returns>
        public List<tb_Jobs> GetJobList(string Softwares, int RenderType, string JobName, string Client, int pagecount, int pageindex)
        {
            List<tb_Jobs> list = new List<tb_Jobs>();
            // Software, company and render type must match exactly. With JobName "" the pattern
            // becomes '%%', which matches every non-NULL name; rows whose jobName is NULL never
            // match LIKE. The jobid tie-break fixes the order when creation times are equal, so
            // pages neither repeat nor skip rows.
            using (MySqlConnection conn = new MySqlConnection(connStr))
            using (MySqlCommand cmd = new MySqlCommand(
                "SELECT jobid, jobName, imagepath, RenderStatus, MD5, FileServer, ReallyServer, N_ShowTitle FROM tb_Jobs " +
                "WHERE Software = @Software AND Company = @Company AND RenderType = @RenderType AND jobName LIKE CONCAT('%', @JobName, '%') " +
                "ORDER BY CreationTime DESC, jobid DESC LIMIT @Offset, @Count", conn))
            {
                cmd.Parameters.AddWithValue("@Software", Softwares);
                cmd.Parameters.AddWithValue("@Company", Client);
                cmd.Parameters.AddWithValue("@RenderType", RenderType);
                cmd.Parameters.AddWithValue("@JobName", JobName);
                // The offset skips the whole pages before this one: pageindex 3 with pagecount 20
                // gives offset 40, so rows 41 to 60 of the sorted result come back.
                cmd.Parameters.AddWithValue("@Offset", (pageindex - 1) * pagecount);
                cmd.Parameters.AddWithValue("@Count", pagecount);
                conn.Open();
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are read by position, so this order must follow the SELECT list.
                        // RenderStatus goes through GetInt32 with no null check, while each string
                        // column goes through ReadString and may come back null.
                        list.Add(new tb_Jobs()
                        {
                            jobid = ReadString(reader, 0),
                            jobName = ReadString(reader, 1),
                            imagepath = ReadString(reader, 2),
                            RenderStatus = reader.GetInt32(3),
                            MD5 = ReadString(reader, 4),
                            FileServer = ReadString(reader, 5),
                            ReallyServer = ReadString(reader, 6),
                            N_ShowTitle = ReadString(reader, 7)
                        });
                    }
                }
            }
            // An empty list means no row matched or the page lies past the last row.
            return list;
        }

        /// <summary>
        /// 该客户最新作品的渲染类型（"1" 效果图 "2" 全景图），没有作品时为 ""
        /// </summary>
        /// <param name="Software"></param>
        /// <param name="Client"></param>
        /// <returns></returns>
        public string GetPanoJobScalar(string Software, string Client)
        {
            using (MySqlConnection conn = new MySqlConnection(connStr))
            using (MySqlCommand cmd = new MySqlCommand(
                "SELECT RenderType FROM tb_Jobs WHERE Software = @Software AND Company = @Company ORDER BY CreationTime DESC, jobid DESC LIMIT 1", conn))
            {
                cmd.Parameters.AddWithValue("@Software", Software);
                cmd.Parameters.AddWithValue("@Company", Client);
                conn.Open();
                // ExecuteScalar yields null when the customer has no job, and Convert.ToString
                // also turns a NULL RenderType (DBNull) into "". Otherwise the number becomes its
                // text, so 2 becomes "2".
                object ret = cmd.ExecuteScalar();
                return ret == null ? "" : Convert.ToString(ret);
            }
        }

        /// <summary>
        /// 删除一个作品
        /// </summary>
        /// <param name="jobid"></param>
        /// <returns>删除的行数</returns>
        public int DeleteJob(string jobid)
        {
            return Execute("DELETE FROM tb_Jobs WHERE jobid = @Id", jobid);
        }
        #endregion

        #region 方案
        /// <summary>
        /// 分页获取方案，按创建时间倒序
        /// </summary>
        /// <param name="username">用户</param>
        /// <param name="Company">公司</param>
        /// <param name="FangAnNames">名称包含的文字，"" 为全部</param>
        /// <param name="pagecount">每页条数</param>
        /// <param name="pageindex">页码，从 1 开始</param>
        /// <returns></returns>
        public List<Programme> GetFanganList(string username, string Company, string FangAnNames, int pagecount, int pageindex)
        {
            List<Programme> list = new List<Programme>();
            using (MySqlConnection conn = new MySqlConnection(connStr))
            using (MySqlCommand cmd = new MySqlCommand(
                "SELECT Panoramaid, PanoramaUrl, panoramaname, MapPic, MapUrlPic, Effective FROM tb_Programme " +
                "WHERE UserName = @UserName AND Company = @Company AND panoramaname LIKE CONCAT('%', @Name, '%') " +
                "ORDER BY CreationTime DESC, Panoramaid DESC LIMIT @Offset, @Count", conn))
            {
                // Same filter and paging as GetJobList, keyed on user name and company; pageindex
                // 1 with pagecount 12 gives offset 0 and the first 12 programmes.
                cmd.Parameters.AddWithValue("@UserName", username);
                cmd.Parameters.AddWithValue("@Company", Company);
                cmd.Parameters.AddWithValue("@Name", FangAnNames);
                cmd.Parameters.AddWithValue("@Offset", (pageindex - 1) * pagecount);
                cmd.Parameters.AddWithValue("@Count", pagecount);
                conn.Open();
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(new Programme()
                        {
                            Panoramaid = ReadString(reader, 0),
                            PanoramaUrl = ReadString(reader, 1),
                            panoramaname = ReadString(reader, 2),
                            MapPic = ReadString(reader, 3),
                            MapUrlPic = ReadString(reader, 4),
                            Effective = ReadString(reader, 5)
                        });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 删除一个方案
        /// </summary>
        /// <param name="Panoramaid"></param>
        /// <returns>删除的行数</returns>
        public int DeleteFangAn(string Panoramaid)
        {
            return Execute("DELETE FROM tb_Programme WHERE Panoramaid = @Id", Panoramaid);
        }

        /// <summary>
        /// 方案上线/下线切换
        /// </summary>
        /// <param name="Panoramaid"></param>
        /// <returns>修改的行数</returns>
        public int ShangXianXiaXian(string Panoramaid)
        {
            // 1 - IsOnline flips the flag inside one statement, 0 becoming 1 and 1 becoming 0, so
            // the current state is never read first; a NULL flag stays NULL.
            return Execute("UPDATE tb_Programme SET IsOnline = 1 - IsOnline WHERE Panoramaid = @Id", Panoramaid);
        }

        /// <summary>
        /// 多个全景图一起编辑：向 SinServices 取编辑地址
        /// </summary>
        /// <param name="Software">软件（用户名）</param>
        /// <param name="PanoramaIds">逗号分隔的全景图 id</param>
        /// <param name="Client">公司</param>
        /// <returns>服务返回的地址或错误信息</returns>
        public string GetServicePanoramas(string Software, string PanoramaIds, string Client)
        {
            // A new service client is made on every call, and its string result is passed back
            // without any parsing.
            SinServicesSoapClient services = new SinServicesSoapClient();
            return services.GetServicePanoramas(Software, PanoramaIds, Client);
        }
        #endregion

        /// <summary>
        /// Maps DBNull to null, because GetString throws on a NULL column.
        /// </summary>
        private static string ReadString(MySqlDataReader reader, int i)
        {
            return reader.IsDBNull(i) ? null : reader.GetString(i);
        }

        private int Execute(string sql, string id)
        {
            using (MySqlConnection conn = new MySqlConnection(connStr))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@Id", id);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
