/*
 * Seeds job and scheme rows through parameterized inserts and reads single values back for
 * assertions, opening a new connection from the "WelsaZa" connection string on every call.
 * Creation times are minute offsets from one fixed start, so tests can control the order of rows.
 */
using System;
using System.Configuration;
using MySqlConnector;

namespace WelsaZa.Tests
{
    /// <summary>
    /// Puts rows into the throwaway database that tests/run.sh starts (schema: src/DAL/schema.sql).
    /// </summary>
    internal static class TestDb
    {
        /// <summary>
        /// Base for every CreationTime; for example, minute 90 stores Start plus one hour thirty
        /// minutes.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 12, 1, 8, 0, 0);

        /// <summary>
        /// Image path, MD5 and title are built from jobid (jobid "j1" gives "md5-j1" and
        /// "title-j1"), while both server columns are fixed.
        /// </summary>
        public static void AddJob(string jobid, string jobName, string software, string company, int renderType, int minute, int status = 6)
        {
            Execute("INSERT INTO tb_Jobs (jobid, jobName, imagepath, RenderStatus, MD5, FileServer, ReallyServer, N_ShowTitle, Software, Company, RenderType, CreationTime) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                jobid, jobName, "http://127.0.0.1/img/" + jobid + ".jpg", status, "md5-" + jobid, "server-a", "render-1", "title-" + jobid,
                software, company, renderType, Start.AddMinutes(minute));
        }

        public static void AddScheme(string id, string name, string user, string company, int minute)
        {
            // Effective is always the same fixed value, and the URLs and map picture name are
            // built from id.
            Execute("INSERT INTO tb_Programme (Panoramaid, PanoramaUrl, panoramaname, MapPic, MapUrlPic, Effective, UserName, Company, CreationTime) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                id, "http://127.0.0.1/pano/" + id, name, id + ".jpg", "http://127.0.0.1/map/" + id + ".jpg", "2027-01-01", user, company, Start.AddMinutes(minute));
        }

        public static object Scalar(string sql, string id)
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["WelsaZa"].ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@p0", id);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static void Execute(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["WelsaZa"].ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                // Binding is by position: values[i] becomes @pi, so the argument order must match
                // the placeholders, and AddJob's twelfth value binds to @p11.
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
