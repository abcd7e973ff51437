CREATE TABLE Users (UserName nvarchar(50), Password nvarchar(50), UserRole nvarchar(20));
CREATE TABLE Publication (PubName nvarchar(50));
CREATE TABLE Branch (Branch_Name nvarchar(50));
CREATE TABLE Book (Book_Name nvarchar(50), Detail nvarchar(max), Author nvarchar(50), Publication nvarchar(50), Branch nvarchar(50), Price int, Quantity int, Image varbinary(max));
CREATE TABLE Student (Id INTEGER IDENTITY(1,1) PRIMARY KEY, Student_Name nvarchar(50), Branch_Name nvarchar(50), Gender nvarchar(10), DOB nvarchar(20), Mobile nvarchar(20), Address nvarchar(max), City nvarchar(50), Pin_Code nvarchar(10), Email nvarchar(50), Password nvarchar(50), Image varbinary(max));
CREATE TABLE Issue (Sid int, Book_Name nvarchar(50), Issue_Date datetime, Due_Date datetime, Return_Date datetime, Pr nvarchar(20), Pa nvarchar(20), Pd nvarchar(20));
INSERT INTO Users VALUES ('admin', 'admin', 'Admin')
GO
CREATE PROC spAU @UserName nvarchar(50), @Password nvarchar(50), @UserRolep nvarchar(20) AS
SELECT COUNT(*) FROM (SELECT UserName, Password, UserRole FROM Users UNION ALL SELECT Student_Name, Password, 'Student' FROM Student) a WHERE UserName = @UserName AND Password = @Password AND UserRole = @UserRolep
GO
CREATE PROC spAddPub @PubName nvarchar(50) AS
INSERT INTO Publication VALUES (@PubName)
GO
CREATE PROC spAddBranch @Abranch nvarchar(50) AS
INSERT INTO Branch VALUES (@Abranch)
GO
CREATE PROC spinstbook @Book_Name nvarchar(50), @Detail nvarchar(max), @Author nvarchar(50), @Publication nvarchar(50), @Branch nvarchar(50), @Price int, @Quantity int, @Image varbinary(max) AS
INSERT INTO Book VALUES (@Book_Name, @Detail, @Author, @Publication, @Branch, @Price, @Quantity, @Image)
GO
CREATE PROC spinststud @Student_Name nvarchar(50), @Branch_Name nvarchar(50), @Gender nvarchar(10), @DOB nvarchar(20), @Mobile nvarchar(20), @Address nvarchar(max), @City nvarchar(50), @Pin_Code nvarchar(10), @Email nvarchar(50), @Password nvarchar(50), @Image varbinary(max) AS
INSERT INTO Student (Student_Name, Branch_Name, Gender, DOB, Mobile, Address, City, Pin_Code, Email, Password, Image) VALUES (@Student_Name, @Branch_Name, @Gender, @DOB, @Mobile, @Address, @City, @Pin_Code, @Email, @Password, @Image)
GO
CREATE PROC spfetchpub AS
SELECT * FROM Publication
GO
CREATE PROC spfetchbranch AS
SELECT * FROM Branch
GO
CREATE PROC spfetchbookname @Publication nvarchar(50) AS
SELECT Book_Name FROM Book WHERE Publication = @Publication
GO
CREATE PROC spgetsid @Student_Name nvarchar(50) AS
SELECT Id FROM Student WHERE Student_Name = @Student_Name
GO
CREATE PROC spfetchsbn @Sid int AS
SELECT Book_Name FROM Issue WHERE Sid = @Sid AND Return_Date IS NULL
GO
CREATE PROC spfetchbookdata @PName nvarchar(50), @BName nvarchar(50) AS
SELECT * FROM Book WHERE Publication = @PName AND Book_Name = @BName
GO
CREATE PROC spfetchbookdata1 @Book_Name nvarchar(50) AS
SELECT * FROM Book WHERE Book_Name = @Book_Name
GO
CREATE PROC spfetchsname @BRname nvarchar(50) AS
SELECT Student_Name FROM Student WHERE Branch_Name = @BRname
GO
CREATE PROC spfetchsname1 AS
SELECT Student_Name FROM Student
GO
CREATE PROC spfetchstudetail @Sid int AS
SELECT * FROM Student WHERE Id = @Sid
GO
CREATE PROC spfetchstudetail1 @Student_Name nvarchar(50) AS
SELECT * FROM Student WHERE Student_Name = @Student_Name
GO
CREATE PROC spupdatestudetail @Student_Name nvarchar(50), @Mobile nvarchar(20), @Address nvarchar(max), @City nvarchar(50), @Pin_Code nvarchar(10), @Email nvarchar(50), @Sid int AS
UPDATE Student SET Student_Name = @Student_Name, Mobile = @Mobile, Address = @Address, City = @City, Pin_Code = @Pin_Code, Email = @Email WHERE Id = @Sid
GO
CREATE PROC spchangepassword @Password nvarchar(50), @Sid int AS
UPDATE Student SET Password = @Password WHERE Id = @Sid
GO
CREATE PROC spmultidater @Book_Name nvarchar(50), @Student_Name nvarchar(50), @Days int AS
INSERT INTO Issue (Sid, Book_Name, Issue_Date, Due_Date) SELECT Id, @Book_Name, GETDATE(), DATEADD(day, @Days, GETDATE()) FROM Student WHERE Student_Name = @Student_Name;
UPDATE Book SET Quantity = Quantity - 1 WHERE Book_Name = @Book_Name
GO
CREATE PROC spshowdata @Student_Name nvarchar(50) AS
SELECT * FROM Issue WHERE Sid IN (SELECT Id FROM Student WHERE Student_Name = @Student_Name)
GO
CREATE PROC spfetchrentdata @Book_Name nvarchar(50), @Sid int AS
SELECT Issue_Date, Due_Date FROM Issue WHERE Book_Name = @Book_Name AND Sid = @Sid AND Return_Date IS NULL
GO
CREATE PROC spinstpen @Sid int, @Book_Name nvarchar(50), @Pr nvarchar(20), @Pa nvarchar(20), @Pd nvarchar(20) AS
UPDATE Issue SET Pr = @Pr, Pa = @Pa, Pd = @Pd, Return_Date = GETDATE() WHERE Sid = @Sid AND Book_Name = @Book_Name AND Return_Date IS NULL;
UPDATE Book SET Quantity = Quantity + 1 WHERE Book_Name = @Book_Name
GO
