/*
 * Plain data holders whose public string fields callers fill and pass to the business layer;
 * Add_Stdent_bo adds registration-only fields to the updatable student fields.
 */
namespace LMSBO
{
    public class Lmsbo { public string Uname1, Password1, UserRole1; }
    public class Add_Publication_bo { public string Pubname; }
    public class Add_Branch_bo { public string Branch_Name; }
    public class Add_Book_bo { public string Book_Name, Detail, Author, Publication, Branch, Price, Quantity; }
    public class Issue_Book_bo { public string Publication_Name, Book_Name; }
    public class Update_Student_bo { public string Student_Name, Mobile, Address, City, Pin_Code, Email; }
    public class Add_Stdent_bo : Update_Student_bo { public string Branch_Name, Gender, DOB, Password; }
}
