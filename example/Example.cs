/*
 * Logs in as the librarian, stores one publication and one branch, then prints the first column of
 * every row that each listing returns.
 */
#:project ../src/Lmsbl.csproj
// A front end's first steps as the librarian.
using LMSBL;
using LMSBO;

Console.WriteLine("Login: " + Lmsbl.Login(new Lmsbo { Uname1 = "admin", Password1 = "admin", UserRole1 = "Admin" }));
Lmsbl.irec(new Add_Publication_bo { Pubname = "Pearson" });
Lmsbl.irec1(new Add_Branch_bo { Branch_Name = "Physics" });
foreach (var row in Lmsbl.fetchpub().Tables[0].Select()) Console.WriteLine("Publication: " + row[0]);
foreach (var row in Lmsbl.fetchbranch().Tables[0].Select()) Console.WriteLine("Branch: " + row[0]);
