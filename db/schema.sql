-- Library.Business database: the tables and every stored procedure that the classes in src/ call.
-- Plain T-SQL: run it on Microsoft SQL Server (sqlcmd -i db/schema.sql), or give it to the
-- stand-in server in stubs/SqlServer, which runs it at start.
--
-- The stand-in runs only these forms; later procedures keep to them:
--   * batches split on lines that hold only GO;
--   * CREATE TABLE with the types int, bit, datetime, float, nvarchar(n), nvarchar(max) and ntext,
--     a key written "X_ID int IDENTITY(1,1) PRIMARY KEY" or "X_ID int PRIMARY KEY";
--   * CREATE PROCEDURE name @p type [= default], ... AS BEGIN ... END, each statement ending in ";";
--   * in statements: SELECT (with TOP n or TOP (@p) right after SELECT), INSERT, UPDATE, DELETE,
--     N'...' literals, GETDATE(), ISNULL(a, b), dbo. prefixes, joins, GROUP BY, ORDER BY;
--   * SET NOCOUNT ON (the stand-in reports row counts all the same);
--   * EXEC(@p) as a statement of its own, which runs that parameter's text as a batch.


-- tbREGIONS
CREATE TABLE tbREGIONS (
    Region_ID int IDENTITY(1,1) PRIMARY KEY,
    RegionName nvarchar(100),
    Hidden bit
);
GO

-- tbCITIES
CREATE TABLE tbCITIES (
    City_ID int IDENTITY(1,1) PRIMARY KEY,
    CityName nvarchar(10),
    Region_ID int,
    Hidden bit
);
GO

-- tbCATEGORIES
CREATE TABLE tbCATEGORIES (
    Cat_ID int IDENTITY(1,1) PRIMARY KEY,
    CatName nvarchar(100),
    Hidden bit
);
GO

-- tbROLES
CREATE TABLE tbROLES (
    Role_ID int IDENTITY(1,1) PRIMARY KEY,
    RoleName nvarchar(50),
    Hidden bit
);
GO

-- tbUSERS
CREATE TABLE tbUSERS (
    User_ID int IDENTITY(1,1) PRIMARY KEY,
    Role_ID int,
    UserName nvarchar(50),
    UserImage nvarchar(120),
    Password nvarchar(32),
    FullName nvarchar(100),
    Address nvarchar(200),
    Phone nvarchar(20),
    Email nvarchar(50),
    Hidden bit
);
GO

-- tbTIPS
CREATE TABLE tbTIPS (
    Tip_ID int IDENTITY(1,1) PRIMARY KEY,
    TipName nvarchar(100),
    IntroImage nvarchar(120),
    ContentTip ntext,
    DatePost datetime,
    Hidden bit
);
GO

-- tbCONTESTS
CREATE TABLE tbCONTESTS (
    Contest_ID int IDENTITY(1,1) PRIMARY KEY,
    ContestName nvarchar(100),
    ContestContent ntext,
    DatePost datetime,
    DateStart datetime,
    DateEnd datetime,
    Notes ntext,
    Hidden bit
);
GO

-- tbARTICLES
CREATE TABLE tbARTICLES (
    Article_ID int IDENTITY(1,1) PRIMARY KEY,
    Cat_ID int,
    User_ID int,
    City_ID int,
    ArticleName nvarchar(100),
    IntroImage nvarchar(120),
    MaterialMain nvarchar(120),
    MaterialSecond nvarchar(120),
    ContentArt ntext,
    DatePost datetime,
    CountAverage int,
    DateUpdate datetime,
    MarkAverage float,
    Hidden bit,
    UserName nvarchar(50),
    UserImage nvarchar(120),
    CatName nvarchar(10),
    CityName nvarchar(10)
);
GO

-- tbFEEDBACKS
CREATE TABLE tbFEEDBACKS (
    FeedBack_ID int IDENTITY(1,1) PRIMARY KEY,
    User_ID int,
    Article_ID int,
    FeedBackContent nvarchar(120),
    FeedBackDate datetime,
    Hidden bit,
    UserName nvarchar(50),
    UserImage nvarchar(120),
    ArticleMark float
);
GO

-- tbMARKS
CREATE TABLE tbMARKS (
    Mark_ID int IDENTITY(1,1) PRIMARY KEY,
    User_ID int,
    Article_ID int,
    ArticleMark float,
    isLike bit,
    Hidden bit
);
GO

-- tbCONTESTS_ARTICLES
CREATE TABLE tbCONTESTS_ARTICLES (
    Contest_Article_ID int PRIMARY KEY,
    Contest_ID int,
    Article_ID int,
    Hidden bit
);
GO

-- procedures of tbREGIONS

CREATE PROCEDURE st_REGIONS_Insert
    @RegionName nvarchar(100),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbREGIONS (RegionName, Hidden)
    VALUES (@RegionName, @Hidden);
END
GO

CREATE PROCEDURE st_REGIONS_Update
    @Region_ID_find int,
    @RegionName nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbREGIONS SET
        RegionName = @RegionName
    WHERE Region_ID = @Region_ID_find;
END
GO

CREATE PROCEDURE st_REGIONS_Update_ALL
    @Region_ID_find int,
    @RegionName nvarchar(100),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbREGIONS SET
        RegionName = @RegionName,
        Hidden = @Hidden
    WHERE Region_ID = @Region_ID_find;
END
GO

CREATE PROCEDURE st_REGIONS_Update_Hidden
    @Region_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbREGIONS SET Hidden = @Hidden WHERE Region_ID = @Region_ID;
END
GO

CREATE PROCEDURE st_REGIONS_Delete
    @Region_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbREGIONS WHERE Region_ID = @Region_ID;
END
GO

CREATE PROCEDURE st_REGIONS_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbREGIONS;
END
GO

CREATE PROCEDURE st_REGIONS_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Region_ID FROM tbREGIONS;
END
GO

CREATE PROCEDURE st_REGIONS_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbREGIONS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_REGIONS_SelectByID
    @Region_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbREGIONS WHERE Region_ID = @Region_ID;
END
GO

CREATE PROCEDURE st_REGIONS_SelectByID_Stand
    @Region_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbREGIONS WHERE Region_ID = @Region_ID;
END
GO

CREATE PROCEDURE st_REGIONS_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbREGIONS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_REGIONS_Count_Key
    @Region_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbREGIONS WHERE Region_ID = @Region_ID;
END
GO

-- procedures of tbCITIES

CREATE PROCEDURE st_CITIES_Insert
    @CityName nvarchar(10),
    @Region_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbCITIES (CityName, Region_ID, Hidden)
    VALUES (@CityName, @Region_ID, @Hidden);
END
GO

CREATE PROCEDURE st_CITIES_Update
    @City_ID_find int,
    @CityName nvarchar(10),
    @Region_ID int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCITIES SET
        CityName = @CityName,
        Region_ID = @Region_ID
    WHERE City_ID = @City_ID_find;
END
GO

CREATE PROCEDURE st_CITIES_Update_ALL
    @City_ID_find int,
    @CityName nvarchar(10),
    @Region_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCITIES SET
        CityName = @CityName,
        Region_ID = @Region_ID,
        Hidden = @Hidden
    WHERE City_ID = @City_ID_find;
END
GO

CREATE PROCEDURE st_CITIES_Update_Hidden
    @City_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCITIES SET Hidden = @Hidden WHERE City_ID = @City_ID;
END
GO

CREATE PROCEDURE st_CITIES_Delete
    @City_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbCITIES WHERE City_ID = @City_ID;
END
GO

CREATE PROCEDURE st_CITIES_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCITIES;
END
GO

CREATE PROCEDURE st_CITIES_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT City_ID FROM tbCITIES;
END
GO

CREATE PROCEDURE st_CITIES_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCITIES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CITIES_SelectByID
    @City_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCITIES WHERE City_ID = @City_ID;
END
GO

CREATE PROCEDURE st_CITIES_SelectByID_Stand
    @City_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCITIES WHERE City_ID = @City_ID;
END
GO

CREATE PROCEDURE st_CITIES_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCITIES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CITIES_Count_Key
    @City_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCITIES WHERE City_ID = @City_ID;
END
GO

-- procedures of tbCATEGORIES

CREATE PROCEDURE st_CATEGORIES_Insert
    @CatName nvarchar(100),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbCATEGORIES (CatName, Hidden)
    VALUES (@CatName, @Hidden);
END
GO

CREATE PROCEDURE st_CATEGORIES_Update
    @Cat_ID_find int,
    @CatName nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCATEGORIES SET
        CatName = @CatName
    WHERE Cat_ID = @Cat_ID_find;
END
GO

CREATE PROCEDURE st_CATEGORIES_Update_ALL
    @Cat_ID_find int,
    @CatName nvarchar(100),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCATEGORIES SET
        CatName = @CatName,
        Hidden = @Hidden
    WHERE Cat_ID = @Cat_ID_find;
END
GO

CREATE PROCEDURE st_CATEGORIES_Update_Hidden
    @Cat_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCATEGORIES SET Hidden = @Hidden WHERE Cat_ID = @Cat_ID;
END
GO

CREATE PROCEDURE st_CATEGORIES_Delete
    @Cat_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbCATEGORIES WHERE Cat_ID = @Cat_ID;
END
GO

CREATE PROCEDURE st_CATEGORIES_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCATEGORIES;
END
GO

CREATE PROCEDURE st_CATEGORIES_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Cat_ID FROM tbCATEGORIES;
END
GO

CREATE PROCEDURE st_CATEGORIES_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCATEGORIES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CATEGORIES_SelectByID
    @Cat_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCATEGORIES WHERE Cat_ID = @Cat_ID;
END
GO

CREATE PROCEDURE st_CATEGORIES_SelectByID_Stand
    @Cat_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCATEGORIES WHERE Cat_ID = @Cat_ID;
END
GO

CREATE PROCEDURE st_CATEGORIES_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCATEGORIES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CATEGORIES_Count_Key
    @Cat_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCATEGORIES WHERE Cat_ID = @Cat_ID;
END
GO

-- procedures of tbROLES

CREATE PROCEDURE st_ROLES_Insert
    @RoleName nvarchar(50),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbROLES (RoleName, Hidden)
    VALUES (@RoleName, @Hidden);
END
GO

CREATE PROCEDURE st_ROLES_Update
    @Role_ID_find int,
    @RoleName nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbROLES SET
        RoleName = @RoleName
    WHERE Role_ID = @Role_ID_find;
END
GO

CREATE PROCEDURE st_ROLES_Update_ALL
    @Role_ID_find int,
    @RoleName nvarchar(50),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbROLES SET
        RoleName = @RoleName,
        Hidden = @Hidden
    WHERE Role_ID = @Role_ID_find;
END
GO

CREATE PROCEDURE st_ROLES_Update_Hidden
    @Role_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbROLES SET Hidden = @Hidden WHERE Role_ID = @Role_ID;
END
GO

CREATE PROCEDURE st_ROLES_Delete
    @Role_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbROLES WHERE Role_ID = @Role_ID;
END
GO

CREATE PROCEDURE st_ROLES_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbROLES;
END
GO

CREATE PROCEDURE st_ROLES_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Role_ID FROM tbROLES;
END
GO

CREATE PROCEDURE st_ROLES_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbROLES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_ROLES_SelectByID
    @Role_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbROLES WHERE Role_ID = @Role_ID;
END
GO

CREATE PROCEDURE st_ROLES_SelectByID_Stand
    @Role_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbROLES WHERE Role_ID = @Role_ID;
END
GO

CREATE PROCEDURE st_ROLES_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbROLES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_ROLES_Count_Key
    @Role_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbROLES WHERE Role_ID = @Role_ID;
END
GO

-- procedures of tbUSERS

CREATE PROCEDURE st_USERS_Insert
    @Role_ID int,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @Password nvarchar(32),
    @FullName nvarchar(100),
    @Address nvarchar(200),
    @Phone nvarchar(20),
    @Email nvarchar(50),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbUSERS (Role_ID, UserName, UserImage, Password, FullName, Address, Phone, Email, Hidden)
    VALUES (@Role_ID, @UserName, @UserImage, @Password, @FullName, @Address, @Phone, @Email, @Hidden);
END
GO

CREATE PROCEDURE st_USERS_Update
    @User_ID_find int,
    @Role_ID int,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @Password nvarchar(32),
    @FullName nvarchar(100),
    @Address nvarchar(200),
    @Phone nvarchar(20),
    @Email nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbUSERS SET
        Role_ID = @Role_ID,
        UserName = @UserName,
        UserImage = @UserImage,
        Password = @Password,
        FullName = @FullName,
        Address = @Address,
        Phone = @Phone,
        Email = @Email
    WHERE User_ID = @User_ID_find;
END
GO

CREATE PROCEDURE st_USERS_Update_ALL
    @User_ID_find int,
    @Role_ID int,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @Password nvarchar(32),
    @FullName nvarchar(100),
    @Address nvarchar(200),
    @Phone nvarchar(20),
    @Email nvarchar(50),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbUSERS SET
        Role_ID = @Role_ID,
        UserName = @UserName,
        UserImage = @UserImage,
        Password = @Password,
        FullName = @FullName,
        Address = @Address,
        Phone = @Phone,
        Email = @Email,
        Hidden = @Hidden
    WHERE User_ID = @User_ID_find;
END
GO

CREATE PROCEDURE st_USERS_Update_Hidden
    @User_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbUSERS SET Hidden = @Hidden WHERE User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_USERS_Delete
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbUSERS WHERE User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_USERS_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbUSERS;
END
GO

CREATE PROCEDURE st_USERS_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT User_ID FROM tbUSERS;
END
GO

CREATE PROCEDURE st_USERS_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbUSERS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_USERS_SelectByID
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbUSERS WHERE User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_USERS_SelectByID_Stand
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbUSERS WHERE User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_USERS_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbUSERS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_USERS_Count_Key
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbUSERS WHERE User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_USERS_SelectByRole_ID
    @Role_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbUSERS WHERE Role_ID = @Role_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_USERS_SelectByRole_ID_All
    @Role_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbUSERS WHERE Role_ID = @Role_ID;
END
GO

CREATE PROCEDURE st_USERS_CountByRole_ID
    @Role_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbUSERS WHERE Role_ID = @Role_ID AND Hidden = @Hidden;
END
GO

-- procedures of tbTIPS

CREATE PROCEDURE st_TIPS_Insert
    @TipName nvarchar(100),
    @IntroImage nvarchar(120),
    @ContentTip ntext,
    @DatePost datetime,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbTIPS (TipName, IntroImage, ContentTip, DatePost, Hidden)
    VALUES (@TipName, @IntroImage, @ContentTip, @DatePost, @Hidden);
END
GO

CREATE PROCEDURE st_TIPS_Update
    @Tip_ID_find int,
    @TipName nvarchar(100),
    @IntroImage nvarchar(120),
    @ContentTip ntext,
    @DatePost datetime
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbTIPS SET
        TipName = @TipName,
        IntroImage = @IntroImage,
        ContentTip = @ContentTip,
        DatePost = @DatePost
    WHERE Tip_ID = @Tip_ID_find;
END
GO

CREATE PROCEDURE st_TIPS_Update_ALL
    @Tip_ID_find int,
    @TipName nvarchar(100),
    @IntroImage nvarchar(120),
    @ContentTip ntext,
    @DatePost datetime,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbTIPS SET
        TipName = @TipName,
        IntroImage = @IntroImage,
        ContentTip = @ContentTip,
        DatePost = @DatePost,
        Hidden = @Hidden
    WHERE Tip_ID = @Tip_ID_find;
END
GO

CREATE PROCEDURE st_TIPS_Update_Hidden
    @Tip_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbTIPS SET Hidden = @Hidden WHERE Tip_ID = @Tip_ID;
END
GO

CREATE PROCEDURE st_TIPS_Delete
    @Tip_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbTIPS WHERE Tip_ID = @Tip_ID;
END
GO

CREATE PROCEDURE st_TIPS_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbTIPS;
END
GO

CREATE PROCEDURE st_TIPS_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Tip_ID FROM tbTIPS;
END
GO

CREATE PROCEDURE st_TIPS_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbTIPS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_TIPS_SelectByID
    @Tip_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbTIPS WHERE Tip_ID = @Tip_ID;
END
GO

CREATE PROCEDURE st_TIPS_SelectByID_Stand
    @Tip_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbTIPS WHERE Tip_ID = @Tip_ID;
END
GO

CREATE PROCEDURE st_TIPS_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbTIPS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_TIPS_Count_Key
    @Tip_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbTIPS WHERE Tip_ID = @Tip_ID;
END
GO

-- procedures of tbCONTESTS

CREATE PROCEDURE st_CONTESTS_Insert
    @ContestName nvarchar(100),
    @ContestContent ntext,
    @DatePost datetime,
    @DateStart datetime,
    @DateEnd datetime,
    @Notes ntext,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbCONTESTS (ContestName, ContestContent, DatePost, DateStart, DateEnd, Notes, Hidden)
    VALUES (@ContestName, @ContestContent, @DatePost, @DateStart, @DateEnd, @Notes, @Hidden);
END
GO

CREATE PROCEDURE st_CONTESTS_Update
    @Contest_ID_find int,
    @ContestName nvarchar(100),
    @ContestContent ntext,
    @DatePost datetime,
    @DateStart datetime,
    @DateEnd datetime,
    @Notes ntext
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCONTESTS SET
        ContestName = @ContestName,
        ContestContent = @ContestContent,
        DatePost = @DatePost,
        DateStart = @DateStart,
        DateEnd = @DateEnd,
        Notes = @Notes
    WHERE Contest_ID = @Contest_ID_find;
END
GO

CREATE PROCEDURE st_CONTESTS_Update_ALL
    @Contest_ID_find int,
    @ContestName nvarchar(100),
    @ContestContent ntext,
    @DatePost datetime,
    @DateStart datetime,
    @DateEnd datetime,
    @Notes ntext,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCONTESTS SET
        ContestName = @ContestName,
        ContestContent = @ContestContent,
        DatePost = @DatePost,
        DateStart = @DateStart,
        DateEnd = @DateEnd,
        Notes = @Notes,
        Hidden = @Hidden
    WHERE Contest_ID = @Contest_ID_find;
END
GO

CREATE PROCEDURE st_CONTESTS_Update_Hidden
    @Contest_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCONTESTS SET Hidden = @Hidden WHERE Contest_ID = @Contest_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_Delete
    @Contest_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbCONTESTS WHERE Contest_ID = @Contest_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS;
END
GO

CREATE PROCEDURE st_CONTESTS_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Contest_ID FROM tbCONTESTS;
END
GO

CREATE PROCEDURE st_CONTESTS_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_SelectByID
    @Contest_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS WHERE Contest_ID = @Contest_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_SelectByID_Stand
    @Contest_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS WHERE Contest_ID = @Contest_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCONTESTS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_Count_Key
    @Contest_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCONTESTS WHERE Contest_ID = @Contest_ID;
END
GO

-- procedures of tbARTICLES

CREATE PROCEDURE st_ARTICLES_Insert
    @Cat_ID int,
    @User_ID int,
    @City_ID int,
    @ArticleName nvarchar(100),
    @IntroImage nvarchar(120),
    @MaterialMain nvarchar(120),
    @MaterialSecond nvarchar(120),
    @ContentArt ntext,
    @DatePost datetime,
    @CountAverage int,
    @DateUpdate datetime,
    @MarkAverage float,
    @Hidden bit,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @CatName nvarchar(10),
    @CityName nvarchar(10)
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbARTICLES (Cat_ID, User_ID, City_ID, ArticleName, IntroImage, MaterialMain, MaterialSecond, ContentArt, DatePost, CountAverage, DateUpdate, MarkAverage, Hidden, UserName, UserImage, CatName, CityName)
    VALUES (@Cat_ID, @User_ID, @City_ID, @ArticleName, @IntroImage, @MaterialMain, @MaterialSecond, @ContentArt, @DatePost, @CountAverage, @DateUpdate, @MarkAverage, @Hidden, @UserName, @UserImage, @CatName, @CityName);
END
GO

CREATE PROCEDURE st_ARTICLES_Update
    @Article_ID_find int,
    @Cat_ID int,
    @User_ID int,
    @City_ID int,
    @ArticleName nvarchar(100),
    @IntroImage nvarchar(120),
    @MaterialMain nvarchar(120),
    @MaterialSecond nvarchar(120),
    @ContentArt ntext,
    @DatePost datetime,
    @CountAverage int,
    @DateUpdate datetime,
    @MarkAverage float,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @CatName nvarchar(10),
    @CityName nvarchar(10)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbARTICLES SET
        Cat_ID = @Cat_ID,
        User_ID = @User_ID,
        City_ID = @City_ID,
        ArticleName = @ArticleName,
        IntroImage = @IntroImage,
        MaterialMain = @MaterialMain,
        MaterialSecond = @MaterialSecond,
        ContentArt = @ContentArt,
        DatePost = @DatePost,
        CountAverage = @CountAverage,
        DateUpdate = @DateUpdate,
        MarkAverage = @MarkAverage,
        UserName = @UserName,
        UserImage = @UserImage,
        CatName = @CatName,
        CityName = @CityName
    WHERE Article_ID = @Article_ID_find;
END
GO

CREATE PROCEDURE st_ARTICLES_Update_ALL
    @Article_ID_find int,
    @Cat_ID int,
    @User_ID int,
    @City_ID int,
    @ArticleName nvarchar(100),
    @IntroImage nvarchar(120),
    @MaterialMain nvarchar(120),
    @MaterialSecond nvarchar(120),
    @ContentArt ntext,
    @DatePost datetime,
    @CountAverage int,
    @DateUpdate datetime,
    @MarkAverage float,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @CatName nvarchar(10),
    @CityName nvarchar(10),
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbARTICLES SET
        Cat_ID = @Cat_ID,
        User_ID = @User_ID,
        City_ID = @City_ID,
        ArticleName = @ArticleName,
        IntroImage = @IntroImage,
        MaterialMain = @MaterialMain,
        MaterialSecond = @MaterialSecond,
        ContentArt = @ContentArt,
        DatePost = @DatePost,
        CountAverage = @CountAverage,
        DateUpdate = @DateUpdate,
        MarkAverage = @MarkAverage,
        UserName = @UserName,
        UserImage = @UserImage,
        CatName = @CatName,
        CityName = @CityName,
        Hidden = @Hidden
    WHERE Article_ID = @Article_ID_find;
END
GO

CREATE PROCEDURE st_ARTICLES_Update_Hidden
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbARTICLES SET Hidden = @Hidden WHERE Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_ARTICLES_Delete
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbARTICLES WHERE Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_ARTICLES_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbARTICLES;
END
GO

CREATE PROCEDURE st_ARTICLES_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Article_ID FROM tbARTICLES;
END
GO

CREATE PROCEDURE st_ARTICLES_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbARTICLES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_ARTICLES_SelectByID
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbARTICLES WHERE Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_ARTICLES_SelectByID_Stand
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbARTICLES WHERE Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_ARTICLES_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbARTICLES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_ARTICLES_Count_Key
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbARTICLES WHERE Article_ID = @Article_ID;
END
GO

-- procedures of tbFEEDBACKS

CREATE PROCEDURE st_FEEDBACKS_Insert
    @User_ID int,
    @Article_ID int,
    @FeedBackContent nvarchar(120),
    @FeedBackDate datetime,
    @Hidden bit,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @ArticleMark float
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbFEEDBACKS (User_ID, Article_ID, FeedBackContent, FeedBackDate, Hidden, UserName, UserImage, ArticleMark)
    VALUES (@User_ID, @Article_ID, @FeedBackContent, @FeedBackDate, @Hidden, @UserName, @UserImage, @ArticleMark);
END
GO

CREATE PROCEDURE st_FEEDBACKS_Update
    @FeedBack_ID_find int,
    @User_ID int,
    @Article_ID int,
    @FeedBackContent nvarchar(120),
    @FeedBackDate datetime,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @ArticleMark float
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbFEEDBACKS SET
        User_ID = @User_ID,
        Article_ID = @Article_ID,
        FeedBackContent = @FeedBackContent,
        FeedBackDate = @FeedBackDate,
        UserName = @UserName,
        UserImage = @UserImage,
        ArticleMark = @ArticleMark
    WHERE FeedBack_ID = @FeedBack_ID_find;
END
GO

CREATE PROCEDURE st_FEEDBACKS_Update_ALL
    @FeedBack_ID_find int,
    @User_ID int,
    @Article_ID int,
    @FeedBackContent nvarchar(120),
    @FeedBackDate datetime,
    @UserName nvarchar(50),
    @UserImage nvarchar(120),
    @ArticleMark float,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbFEEDBACKS SET
        User_ID = @User_ID,
        Article_ID = @Article_ID,
        FeedBackContent = @FeedBackContent,
        FeedBackDate = @FeedBackDate,
        UserName = @UserName,
        UserImage = @UserImage,
        ArticleMark = @ArticleMark,
        Hidden = @Hidden
    WHERE FeedBack_ID = @FeedBack_ID_find;
END
GO

CREATE PROCEDURE st_FEEDBACKS_Update_Hidden
    @FeedBack_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbFEEDBACKS SET Hidden = @Hidden WHERE FeedBack_ID = @FeedBack_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_Delete
    @FeedBack_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbFEEDBACKS WHERE FeedBack_ID = @FeedBack_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT FeedBack_ID FROM tbFEEDBACKS;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectByID
    @FeedBack_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE FeedBack_ID = @FeedBack_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectByID_Stand
    @FeedBack_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE FeedBack_ID = @FeedBack_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbFEEDBACKS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_FEEDBACKS_Count_Key
    @FeedBack_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbFEEDBACKS WHERE FeedBack_ID = @FeedBack_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectByArticle_ID
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE Article_ID = @Article_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectByArticle_ID_All
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_CountByArticle_ID
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbFEEDBACKS WHERE Article_ID = @Article_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectByUser_ID
    @User_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE User_ID = @User_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectByUser_ID_All
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_CountByUser_ID
    @User_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbFEEDBACKS WHERE User_ID = @User_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_FEEDBACKS_SelectBy_Article_ID_User_ID
    @Article_ID int,
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE Article_ID = @Article_ID AND User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_FEEDBACKS_CountBy_Article_ID_User_ID
    @Article_ID int,
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbFEEDBACKS WHERE Article_ID = @Article_ID AND User_ID = @User_ID;
END
GO

-- procedures of tbMARKS

CREATE PROCEDURE st_MARKS_Insert
    @User_ID int,
    @Article_ID int,
    @ArticleMark float,
    @isLike bit,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbMARKS (User_ID, Article_ID, ArticleMark, isLike, Hidden)
    VALUES (@User_ID, @Article_ID, @ArticleMark, @isLike, @Hidden);
END
GO

CREATE PROCEDURE st_MARKS_Update
    @Mark_ID_find int,
    @User_ID int,
    @Article_ID int,
    @ArticleMark float,
    @isLike bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbMARKS SET
        User_ID = @User_ID,
        Article_ID = @Article_ID,
        ArticleMark = @ArticleMark,
        isLike = @isLike
    WHERE Mark_ID = @Mark_ID_find;
END
GO

CREATE PROCEDURE st_MARKS_Update_ALL
    @Mark_ID_find int,
    @User_ID int,
    @Article_ID int,
    @ArticleMark float,
    @isLike bit,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbMARKS SET
        User_ID = @User_ID,
        Article_ID = @Article_ID,
        ArticleMark = @ArticleMark,
        isLike = @isLike,
        Hidden = @Hidden
    WHERE Mark_ID = @Mark_ID_find;
END
GO

CREATE PROCEDURE st_MARKS_Update_Hidden
    @Mark_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbMARKS SET Hidden = @Hidden WHERE Mark_ID = @Mark_ID;
END
GO

CREATE PROCEDURE st_MARKS_Delete
    @Mark_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbMARKS WHERE Mark_ID = @Mark_ID;
END
GO

CREATE PROCEDURE st_MARKS_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS;
END
GO

CREATE PROCEDURE st_MARKS_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Mark_ID FROM tbMARKS;
END
GO

CREATE PROCEDURE st_MARKS_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_MARKS_SelectByID
    @Mark_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE Mark_ID = @Mark_ID;
END
GO

CREATE PROCEDURE st_MARKS_SelectByID_Stand
    @Mark_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE Mark_ID = @Mark_ID;
END
GO

CREATE PROCEDURE st_MARKS_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbMARKS WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_MARKS_Count_Key
    @Mark_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbMARKS WHERE Mark_ID = @Mark_ID;
END
GO

CREATE PROCEDURE st_MARKS_SelectByUser_ID
    @User_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE User_ID = @User_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_MARKS_SelectByUser_ID_All
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_MARKS_CountByUser_ID
    @User_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbMARKS WHERE User_ID = @User_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_MARKS_SelectByArticle_ID
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE Article_ID = @Article_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_MARKS_SelectByArticle_ID_All
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_MARKS_CountByArticle_ID
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbMARKS WHERE Article_ID = @Article_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_MARKS_SelectBy_User_ID_Article_ID
    @User_ID int,
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE User_ID = @User_ID AND Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_MARKS_CountBy_User_ID_Article_ID
    @User_ID int,
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbMARKS WHERE User_ID = @User_ID AND Article_ID = @Article_ID;
END
GO

-- procedures of tbCONTESTS_ARTICLES

CREATE PROCEDURE st_CONTESTS_ARTICLES_Insert
    @Contest_Article_ID int,
    @Contest_ID int,
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tbCONTESTS_ARTICLES (Contest_Article_ID, Contest_ID, Article_ID, Hidden)
    VALUES (@Contest_Article_ID, @Contest_ID, @Article_ID, @Hidden);
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_Update
    @Contest_Article_ID_find int,
    @Contest_Article_ID int,
    @Contest_ID int,
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCONTESTS_ARTICLES SET
        Contest_Article_ID = @Contest_Article_ID,
        Contest_ID = @Contest_ID,
        Article_ID = @Article_ID
    WHERE Contest_Article_ID = @Contest_Article_ID_find;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_Update_ALL
    @Contest_Article_ID_find int,
    @Contest_Article_ID int,
    @Contest_ID int,
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCONTESTS_ARTICLES SET
        Contest_Article_ID = @Contest_Article_ID,
        Contest_ID = @Contest_ID,
        Article_ID = @Article_ID,
        Hidden = @Hidden
    WHERE Contest_Article_ID = @Contest_Article_ID_find;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_Update_Hidden
    @Contest_Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tbCONTESTS_ARTICLES SET Hidden = @Hidden WHERE Contest_Article_ID = @Contest_Article_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_Delete
    @Contest_Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM tbCONTESTS_ARTICLES WHERE Contest_Article_ID = @Contest_Article_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectAll
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectAll_Key
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Contest_Article_ID FROM tbCONTESTS_ARTICLES;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectAll_Hidden
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectByID
    @Contest_Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Contest_Article_ID = @Contest_Article_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectByID_Stand
    @Contest_Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Contest_Article_ID = @Contest_Article_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_Count
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCONTESTS_ARTICLES WHERE Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_Count_Key
    @Contest_Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCONTESTS_ARTICLES WHERE Contest_Article_ID = @Contest_Article_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectByArticle_ID
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Article_ID = @Article_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectByArticle_ID_All
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_CountByArticle_ID
    @Article_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCONTESTS_ARTICLES WHERE Article_ID = @Article_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectByContest_ID
    @Contest_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Contest_ID = @Contest_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectByContest_ID_All
    @Contest_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Contest_ID = @Contest_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_CountByContest_ID
    @Contest_ID int,
    @Hidden bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCONTESTS_ARTICLES WHERE Contest_ID = @Contest_ID AND Hidden = @Hidden;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_SelectBy_Article_ID_Contest_ID
    @Article_ID int,
    @Contest_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbCONTESTS_ARTICLES WHERE Article_ID = @Article_ID AND Contest_ID = @Contest_ID;
END
GO

CREATE PROCEDURE st_CONTESTS_ARTICLES_CountBy_Article_ID_Contest_ID
    @Article_ID int,
    @Contest_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM tbCONTESTS_ARTICLES WHERE Article_ID = @Article_ID AND Contest_ID = @Contest_ID;
END
GO

-- goods items, read by Cls_ROLES.st_UC_GetTenDVT_By_ID_HangHoa
CREATE TABLE tbHANGHOA (
    ID_HangHoa nvarchar(20) PRIMARY KEY,
    TenDVT nvarchar(50)
);
GO

-- procedures shared by every class and special queries

CREATE PROCEDURE st_processSQL
    @sSQL nvarchar(max)
AS
BEGIN
    EXEC(@sSQL);
END
GO

CREATE PROCEDURE st_ZC_CheckLogin
    @UserName nvarchar(50),
    @Password nvarchar(32)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbUSERS WHERE UserName = @UserName AND Password = @Password;
END
GO

CREATE PROCEDURE st_ZC_CheckRateByUserArticle
    @Article_ID int,
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE Article_ID = @Article_ID AND User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_ZC_GetMarkID_ByUserArticle
    @Article_ID int,
    @User_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbMARKS WHERE Article_ID = @Article_ID AND User_ID = @User_ID;
END
GO

CREATE PROCEDURE st_ZC_GetArticle_UserName_ById
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT a.Article_ID, a.Cat_ID, a.User_ID, a.City_ID, a.ArticleName, a.IntroImage, a.MaterialMain, a.MaterialSecond,
        a.ContentArt, a.DatePost, a.CountAverage, a.DateUpdate, a.MarkAverage, a.Hidden, u.UserName AS UserName,
        a.UserImage, a.CatName, a.CityName
    FROM tbARTICLES a LEFT JOIN tbUSERS u ON u.User_ID = a.User_ID
    WHERE a.Article_ID = @Article_ID;
END
GO

CREATE PROCEDURE st_ZC_Get_Articles_ByDate
    @TuNgay datetime,
    @DenNgay datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbARTICLES WHERE DatePost BETWEEN @TuNgay AND @DenNgay ORDER BY DatePost;
END
GO

CREATE PROCEDURE st_ZC_Get_Articles_ByDate_GroupCat
    @TuNgay datetime,
    @DenNgay datetime
AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.Cat_ID, c.CatName, COUNT(a.Article_ID) AS CountArticles
    FROM tbCATEGORIES c LEFT JOIN tbARTICLES a ON a.Cat_ID = c.Cat_ID AND a.DatePost BETWEEN @TuNgay AND @DenNgay
    GROUP BY c.Cat_ID, c.CatName
    ORDER BY c.Cat_ID;
END
GO

CREATE PROCEDURE st_ZC_SuggestArticles
    @Material1 nvarchar(120),
    @Material2 nvarchar(120),
    @Material3 nvarchar(120)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbARTICLES
    WHERE Hidden = 0
        AND (MaterialMain IN (@Material1, @Material2, @Material3) OR MaterialSecond IN (@Material1, @Material2, @Material3));
END
GO

CREATE PROCEDURE st_ZC_FEEDBACKS_SelectByArticle_ID
    @Article_ID int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tbFEEDBACKS WHERE Article_ID = @Article_ID AND Hidden = 0 ORDER BY FeedBackDate DESC;
END
GO

CREATE PROCEDURE st_UC_GetTenDVT_By_ID_HangHoa
    @ID_HangHoa nvarchar(20)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TenDVT FROM tbHANGHOA WHERE ID_HangHoa = @ID_HangHoa;
END
GO
