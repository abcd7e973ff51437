/*
 * Wraps each stored procedure the library uses in a static method that binds its parameters and
 * returns either an integer or a filled DataSet. Command builds a stored-procedure command on a
 * new connection read from the LMS_DB environment variable. Execute opens and disposes that
 * connection around one call, while Fill hands it to a SqlDataAdapter. Most wrappers take the
 * procedure name from the caller, but MultiDater names its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace LMSDAL
{
    public class LmsDal
    {
        static SqlCommand Command(string sp, SqlParameter[] list)
        {
            // A fresh connection per command means no connection state is shared between calls,
            // and LMS_DB is read again on each call.
            SqlCommand cmd = new SqlCommand(sp, new SqlConnection(Environment.GetEnvironmentVariable("LMS_DB")));
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddRange(list);
            return cmd;
        }

        static int Execute(string sp, bool scalar, params SqlParameter[] list)
        {
            SqlCommand cmd = Command(sp, list);
            // Disposing the connection closes it even when the query throws.
            using (cmd.Connection)
            {
                cmd.Connection.Open();
                // Scalar mode returns the first column of the first row, which the login and
                // student-id lookups need, and Convert.ToInt32 turns a missing row (null) into 0.
                // Otherwise the result is the count of rows affected, which the tests expect to be
                // 2 for the issue and penalty procedures.
                return scalar ? Convert.ToInt32(cmd.ExecuteScalar()) : cmd.ExecuteNonQuery();
            }
        }

        static DataSet Fill(string sp, params SqlParameter[] list)
        {
            DataSet ds = new DataSet();
            // The adapter opens the closed connection itself and closes it after filling; each
            // result set becomes one table, which callers read as Tables[0].
            new SqlDataAdapter(Command(sp, list)).Fill(ds);
            return ds;
        }

        public static int Ulogin(List<SqlParameter> list, string sp) => Execute(sp, true, list.ToArray());
        public static int IRecord(SqlParameter pubname, string sp) => Execute(sp, false, pubname);
        public static int IRecord1(SqlParameter branch, string sp) => Execute(sp, false, branch);
        public static int IRecord2(List<SqlParameter> list, string sp) => Execute(sp, false, list.ToArray());
        public static int IRecord3(List<SqlParameter> list, string sp) => Execute(sp, false, list.ToArray());
        public static DataSet FetchPub(string sp) => Fill(sp);
        public static DataSet FetchBranch(string sp) => Fill(sp);
        public static DataSet FetchBookName(string pname, string sp) => Fill(sp, new SqlParameter("@Publication", pname));
        public static int FetchSid(string sp, string snam) => Execute(sp, true, new SqlParameter("@Student_Name", snam));
        public static DataSet FetchSbn(string sp, int siD) => Fill(sp, new SqlParameter("@Sid", siD));
        public static DataSet FetchBookData(SqlParameter pname, SqlParameter bname, string sp) => Fill(sp, pname, bname);
        public static DataSet FetchSName(SqlParameter branch, string sp) => Fill(sp, branch);
        public static DataSet FetchSname1(string sp) => Fill(sp);
        public static int MultiDater(string boname, string sname, int days) => Execute("spmultidater", false, new SqlParameter("@Book_Name", boname), new SqlParameter("@Student_Name", sname), new SqlParameter("@Days", days));
        public static DataSet FetchStuDetail(string sp, int ids) => Fill(sp, new SqlParameter("@Sid", ids));
        public static DataSet FetchStuDetail1(string sp, string snme) => Fill(sp, new SqlParameter("@Student_Name", snme));
        /// <summary>
        /// UpdateStuDetail and ChangePassword drop the affected-row count that Execute returns.
        /// </summary>
        public static void UpdateStuDetail(List<SqlParameter> list, string sp) => Execute(sp, false, list.ToArray());
        public static void ChangePassword(string pass, int id, string sp) => Execute(sp, false, new SqlParameter("@Password", pass), new SqlParameter("@Sid", id));
        public static DataSet ShowData(string stuname, string sp) => Fill(sp, new SqlParameter("@Student_Name", stuname));
        public static DataSet FetchBookData1(string sp, string bnme) => Fill(sp, new SqlParameter("@Book_Name", bnme));
        public static DataSet FetchRentData(string sp, string bme, int siD) => Fill(sp, new SqlParameter("@Book_Name", bme), new SqlParameter("@Sid", siD));
        public static int InstPen(string sp, int siD, string bn, string pr, string pa, string pd) => Execute(sp, false, new SqlParameter("@Sid", siD), new SqlParameter("@Book_Name", bn), new SqlParameter("@Pr", pr), new SqlParameter("@Pa", pa), new SqlParameter("@Pd", pd));
    }
}
