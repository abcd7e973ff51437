/*
 * Integration tests that drive the business layer against the database named by LMS_DB and check
 * what comes back through its fetch methods. One test covers the librarian's setup of
 * publications, branches and books. Another covers a student's registration, login and detail
 * changes, and a third covers a book issued for seven days and returned with a penalty. Student
 * and Book insert fixtures keyed by the per-test name.
 */
using System;
using System.Data;
using System.Linq;
using LMSBL;
using LMSBO;
using Xunit;

// Each test uses names of its own.
public class LmsblTests
{
    /// <summary>
    /// 9000 bytes cycling 0 to 255, stored as the student and book picture and expected back byte
    /// for byte as the last column.
    /// </summary>
    static readonly byte[] Picture = Enumerable.Range(0, 9000).Select(i => (byte)i).ToArray();
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets a fresh GUID for every name it
    /// inserts.
    /// </summary>
    readonly string n = Guid.NewGuid().ToString();

    static object[] Row(DataSet ds) => ds.Tables[0].Rows[0].ItemArray;
    static object[] Column(DataSet ds, int i) => ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[i]).ToArray();
    static int Login(string name, string password, string role) => Lmsbl.Login(new Lmsbo { Uname1 = name, Password1 = password, UserRole1 = role });

    int Student()
    {
        Assert.Equal(1, Lmsbl.irec3(new Add_Stdent_bo { Student_Name = n, Branch_Name = "Br" + n, Gender = "F", DOB = "D", Mobile = "1", Address = "A", City = "C", Pin_Code = "P", Email = "E", Password = "pw" }, Picture));
        // The id is looked up by the unique name, since irec3 yields only a row count.
        return Lmsbl.fetchsid(n);
    }

    void Book()
    {
        Assert.Equal(1, Lmsbl.irec2(new Add_Book_bo { Book_Name = "B" + n, Detail = "D", Author = "A", Publication = n, Branch = "Br", Price = "9", Quantity = "3" }, Picture));
    }

    [Fact]
    public void LibrarianLogsInAndStoresPublicationsBranchesAndBooks()
    {
        Assert.Equal(1, Login("admin", "admin", "Admin"));
        Assert.Equal(1, Lmsbl.irec(new Add_Publication_bo { Pubname = n }));
        Assert.Equal(1, Lmsbl.irec1(new Add_Branch_bo { Branch_Name = n }));
        Assert.Contains(n, Column(Lmsbl.fetchpub(), 0));
        Assert.Contains(n, Column(Lmsbl.fetchbranch(), 0));
        Book();
        Assert.Equal(new[] { "B" + n }, Column(Lmsbl.fetchbookname(n), 0));
        // Price and Quantity go in as the strings "9" and "3" but come back as the integers 9 and
        // 3.
        object[] book = { "B" + n, "D", "A", n, "Br", 9, 3, Picture };
        Assert.Equal(book, Row(Lmsbl.fetchbookdata(new Issue_Book_bo { Publication_Name = n, Book_Name = "B" + n })));
        Assert.Equal(book, Row(Lmsbl.fetchbookdata1("B" + n)));
    }

    [Fact]
    public void StudentsRegisterLogInAndChangeTheirDetails()
    {
        int id = Student();
        Assert.Equal(1, Login(n, "pw", "Student"));
        // Correct student credentials with the Admin role give 0, so the role is part of the
        // check.
        Assert.Equal(0, Login(n, "pw", "Admin"));
        Assert.Equal(new[] { n }, Column(Lmsbl.fetchsname("Br" + n), 0));
        Assert.Contains(n, Column(Lmsbl.fetchsname1(), 0));
        Assert.Equal(new object[] { id, n, "Br" + n, "F", "D", "1", "A", "C", "P", "E", "pw", Picture }, Row(Lmsbl.fetchstudetail(id)));
        Lmsbl.updatestudetail(new Update_Student_bo { Student_Name = "R" + n, Mobile = "2", Address = "A2", City = "C2", Pin_Code = "P2", Email = "E2" }, id);
        Assert.Equal(new object[] { id, "R" + n, "Br" + n, "F", "D", "2", "A2", "C2", "P2", "E2", "pw", Picture }, Row(Lmsbl.fetchstudetail1("R" + n)));
        Lmsbl.changepassword("new", id);
        Assert.Equal(1, Login("R" + n, "new", "Student"));
        Assert.Equal(0, Login("R" + n, "pw", "Student"));
    }

    [Fact]
    public void IssuedBookIsHeldUntilItIsReturnedWithPenalty()
    {
        int id = Student();
        Book();
        // Issuing for 7 days lowers stock from 3 to 2 at index 6 and sets a due date 7 days after
        // today's rent date.
        Assert.Equal(2, Lmsbl.multidater("B" + n, n, 7));
        Assert.Equal(2, Row(Lmsbl.fetchbookdata1("B" + n))[6]);
        Assert.Equal(new[] { "B" + n }, Column(Lmsbl.fetchsbn(id), 0));
        object[] dates = Row(Lmsbl.fetchrentdata("B" + n, id));
        Assert.Equal(DateTime.Today, Convert.ToDateTime(dates[0]).Date);
        Assert.Equal(DateTime.Today.AddDays(7), Convert.ToDateTime(dates[1]).Date);
        Assert.Equal(new object[] { id, "B" + n, dates[0], dates[1] }, Row(Lmsbl.showdata(n))[..4]);
        // A return with penalty restores stock to 3, removes the book from the student's issued
        // list and stores the three penalty strings from index 5 onward.
        Assert.Equal(2, Lmsbl.instpen(id, "B" + n, "5", "10", "2"));
        Assert.Equal(3, Row(Lmsbl.fetchbookdata1("B" + n))[6]);
        Assert.Empty(Lmsbl.fetchsbn(id).Tables[0].Rows);
        Assert.Equal(new object[] { "5", "10", "2" }, Row(Lmsbl.showdata(n))[5..]);
    }
}
