/*
 * A static business layer sits over the LmsDal data layer. Each method copies values from a
 * business object or from plain arguments into SqlParameter objects, passes them with a stored
 * procedure name to the matching LmsDal method, and returns that method's int or DataSet. Some
 * methods hand raw strings and ints to LmsDal and let it build the parameters. The class holds no
 * fields, so the methods share no state and can be called in any order. The four insert wrappers
 * reduce the data layer's count to a 1-or-0 flag.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using LMSBO;
using LMSDAL;
using System.Data;

namespace LMSBL
{
    public class Lmsbl
    {

        #region Login

        public static int Login(Lmsbo lbo)
        {
            List<SqlParameter> list = new List<SqlParameter>();
            list.Add(new SqlParameter("@UserName",lbo.Uname1));
            list.Add(new SqlParameter("@Password", lbo.Password1));
            list.Add(new SqlParameter("@UserRolep", lbo.UserRole1));
            return LmsDal.Ulogin(list, "spAU");
        }
        #endregion



        #region Irecord

        /// <summary>
        /// Returns 1 only when IRecord returns exactly 1. Any other value, such as 0, 2 or -1,
        /// becomes 0, so callers can treat the result as a success flag.
        /// </summary>
        public static int irec(Add_Publication_bo apbo) 
        {
            SqlParameter pubname = new SqlParameter("@PubName", apbo.Pubname);
            int h = LmsDal.IRecord(pubname,"spAddPub");
            if(h==1)
                return 1;
            return 0;
            
        }

        #endregion


        #region Irecord1

        public static int irec1(Add_Branch_bo apbo)
        {
            SqlParameter branch = new SqlParameter("@Abranch", apbo.Branch_Name);
            int h = LmsDal.IRecord1(branch, "spAddBranch");
            if (h == 1)
                return 1;
            return 0;

        }

        #endregion

        #region Irecord2

        /// <summary>
        /// Seven book fields plus the image bytes go to "spinstbook". SqlParameter infers each
        /// database type from the runtime value, so the byte array is sent as binary data. The
        /// result is 1 only when IRecord2 returns exactly 1, otherwise 0.
        /// </summary>
        public static int irec2(Add_Book_bo abbo,byte[]pic)
        {
            List<SqlParameter> list = new List<SqlParameter>();
            list.Add(new SqlParameter("@Book_Name", abbo.Book_Name));
            list.Add(new SqlParameter("@Detail", abbo.Detail));
            list.Add(new SqlParameter("@Author", abbo.Author));
            list.Add(new SqlParameter("@Publication", abbo.Publication));
            list.Add(new SqlParameter("@Branch", abbo.Branch));
            list.Add(new SqlParameter("@Price", abbo.Price));
            list.Add(new SqlParameter("@Quantity", abbo.Quantity));
            list.Add(new SqlParameter("@Image", pic));
            int h = LmsDal.IRecord2(list, "spinstbook");
            if (h == 1)
                return 1;
            return 0;

        }

        #endregion

        #region Irecord3

        public static int irec3(Add_Stdent_bo abbo,byte[]pic1)
        {
            List<SqlParameter> list = new List<SqlParameter>();
            list.Add(new SqlParameter("@Student_Name",abbo.Student_Name));
            list.Add(new SqlParameter("@Branch_Name",abbo.Branch_Name));
            list.Add(new SqlParameter("@Gender",abbo.Gender));
            list.Add(new  SqlParameter("@DOB",abbo.DOB));
            list.Add(new  SqlParameter("@Mobile",abbo.Mobile));
            list.Add(new SqlParameter("@Address",abbo.Address));
            list.Add(new SqlParameter("@City",abbo.City));
            list.Add(new SqlParameter("@Pin_Code",abbo.Pin_Code));
            list.Add(new SqlParameter("@Email",abbo.Email));
            list.Add(new SqlParameter("@Password",abbo.Password));
            list.Add(new SqlParameter("@Image",pic1));
            int h = LmsDal.IRecord3(list, "spinststud");
            if (h == 1)
                return 1;
            return 0;

        }

        #endregion


        #region Fetchpub


        /// <summary>
        /// Passes only the procedure name and returns the DataSet as LmsDal.FetchPub gives it,
        /// without checking tables or rows.
        /// </summary>
        public static DataSet fetchpub()
        {
            DataSet dss = LmsDal.FetchPub("spfetchpub");
            return dss;
        }

        #endregion

        #region Fetchbranch

        public static DataSet fetchbranch()
        {
            DataSet dss = LmsDal.FetchBranch("spfetchbranch");
            return dss;
        }

        #endregion

        #region Fetchbookname


        /// <summary>
        /// The publication name goes to LmsDal as a plain string, and LmsDal builds the parameter.
        /// The argument order is value first, procedure second.
        /// </summary>
        public static DataSet fetchbookname(string pname)
        {
            DataSet dss = LmsDal.FetchBookName(pname,"spfetchbookname");
            return dss;
        }

        #endregion

        #region Fetchsid

        /// <summary>
        /// Unlike fetchbookname, the procedure name comes first here and the student name second.
        /// The int from "spgetsid" is returned as is.
        /// </summary>
        public static int fetchsid(string snam)
        {
            return LmsDal.FetchSid("spgetsid",snam);
        }

        #endregion

        #region Fetchsbn

        public static DataSet fetchsbn(int siD)
        {
            DataSet dss = LmsDal.FetchSbn("spfetchsbn",siD);
            return dss;
        }

        #endregion


        #region Fetchbookdata

        public static DataSet fetchbookdata(Issue_Book_bo ibo)
        {
            SqlParameter pname = new SqlParameter("@PName", ibo.Publication_Name);
            SqlParameter bname= new SqlParameter("@BName",ibo.Book_Name);
            DataSet dss2 = LmsDal.FetchBookData(pname,bname,"spfetchbookdata");
            return dss2;
        }
        #endregion


        #region Fetchsname


        public static DataSet fetchsname(string brname)
        {
            SqlParameter branch = new SqlParameter("@BRname",brname);
            DataSet dss1 = LmsDal.FetchSName(branch,"spfetchsname");
            return dss1;
        }

        #endregion

        #region Fetchsname1


        /// <summary>
        /// Takes no filter, so whatever "spfetchsname1" returns is passed straight back.
        /// </summary>
        public static DataSet fetchsname1()
        {
            
            DataSet dss1 = LmsDal.FetchSname1("spfetchsname1");
            return dss1;
        }

        #endregion




        #region MultiDater

        /// <summary>
        /// No procedure name is passed here, so LmsDal.MultiDater picks it. The book name, student
        /// name and day count are forwarded unchanged.
        /// </summary>
        public static int multidater(string boname, string sname, int days)
        {
            return LmsDal.MultiDater(boname, sname, days);
        }

        #endregion



        #region Fetchstudetail

        public static DataSet fetchstudetail(int ids)
        {
            DataSet dss2 = LmsDal.FetchStuDetail("spfetchstudetail",ids);
            return dss2;
        }

        #endregion


        #region Fetchstudetail1

        public static DataSet fetchstudetail1(string snme)
        {
            DataSet dss2 = LmsDal.FetchStuDetail1("spfetchstudetail1", snme);
            return dss2;
        }

        #endregion


        #region UpdateStudetail

        public static void updatestudetail(Update_Student_bo uso,int Id)
        {
            List<SqlParameter> list = new List<SqlParameter>();
            list.Add(new SqlParameter("@Student_Name",uso.Student_Name));
            list.Add(new SqlParameter("@Mobile",uso.Mobile));
            list.Add(new SqlParameter("@Address", uso.Address));
            list.Add(new SqlParameter("@City", uso.City));
            list.Add(new SqlParameter("@Pin_Code", uso.Pin_Code));
            list.Add(new SqlParameter("@Email", uso.Email));
            list.Add(new SqlParameter("@Sid",Id));
            LmsDal.UpdateStuDetail(list, "spupdatestudetail");

        }

        #endregion


        #region ChangePassword


        /// <summary>
        /// Forwards the new password and the id to "spchangepassword". The method is void, so it
        /// gives no result.
        /// </summary>
        public static void changepassword(string pass,int id)
        {
           
            LmsDal.ChangePassword(pass, id, "spchangepassword");
        }

        #endregion


        #region Showdata


        public static DataSet showdata(string stuname)
        {
            DataSet dss = LmsDal.ShowData(stuname, "spshowdata");
            return dss;
        }

        #endregion

        #region Fetchbookdata1

        public static DataSet fetchbookdata1(string bnme)
        {
            DataSet dss2 = LmsDal.FetchBookData1("spfetchbookdata1", bnme);
            return dss2;
        }

        #endregion



        #region Fetchrentdata

        /// <summary>
        /// Looks up rent data by book name and student id through "spfetchrentdata". The procedure
        /// name is passed first.
        /// </summary>
        public static DataSet fetchrentdata(string bme,int siD)
        {
            DataSet dss2 = LmsDal.FetchRentData("spfetchrentdata", bme, siD);
            return dss2;
        }

        #endregion


        #region Updatepen
        /// <summary>
        /// Forwards the student id, book name and three strings to "spinstpen" in that order.
        /// LmsDal's int is returned without the 1-or-0 reduction the other inserts apply.
        /// </summary>
        public static int instpen(int siD,string bn,string pr,string pa,string pd)
        {
            int r = LmsDal.InstPen("spinstpen",siD,bn,pr,pa,pd);
           
            return r;
        }
        #endregion

    }
}
