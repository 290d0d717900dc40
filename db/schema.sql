-- The PeldeTix database, in PostgreSQL's dialect: PostgreSQL runs it behind the SQL Server
-- stand-in (stubs/SqlServer). Unquoted names fold to lower case, so the program's T-SQL finds them
-- whatever their case; [Date] and [login time] come to PostgreSQL as "date" and "login time".

create table Users (
    UserID int primary key,
    UserName varchar(50) not null unique,
    Password varchar(50) not null,
    SavePwd char(1) not null default 'N'
);

create table UserRoles (
    RoleID int primary key,
    Name varchar(50) not null unique,
    Displayname varchar(50) not null
);

-- Which user holds which role (GeneralFunctions.CheckUserRole).
create table UserRoleMembers (
    UserID int not null references Users,
    RoleID int not null references UserRoles,
    primary key (UserID, RoleID)
);

-- The company profile: one row, RegCode 1 (Company.compAdd and compEdit).
create table RegComp (
    RegCode int primary key,
    RegComp varchar(50), RegAuth varchar(50), RegAdd1 varchar(50), RegAdd2 varchar(50),
    RegCity varchar(50), RegCntry varchar(50), RegZip varchar(15), RegPhone varchar(15),
    RegFax varchar(15), RegEmail varchar(50),
    RegFSDt timestamp, RegFEDt timestamp, RegRDt timestamp,
    RegCCode int, RegCName varchar(50), RegCSign varchar(10), RegCDt timestamp,
    RegSalCode varchar(10), RegSalReCode varchar(10), RegPurCode varchar(10), RegPurReCode varchar(10),
    RegFrCode varchar(10), RegTaxCode varchar(10), RegCommCode varchar(10), RegStkCode varchar(10),
    RegCshCode varchar(10), RegRoyCode varchar(10), RegHcCharges varchar(10), RegMkCode varchar(10),
    RegDiscCode varchar(10), RegOthCode varchar(10)
);

create table CurrentUser (
    UserName varchar(50) not null
);

create table LogInInfo (
    Code int primary key,
    Date timestamp not null,
    "login time" varchar(20),
    Recruiter varchar(50) not null,
    "logout time" varchar(20),
    CandidatesAdded int,
    ClientsAdded int,
    Deliveries int
);

-- The reports' tables (ReportViewer: 1, 3, 5 and 6 Candidates; 2 and 4 Clients; 7 Delivery;
-- 8 ReDelivery).
create table Candidates (
    Code int primary key,
    Name varchar(50) not null,
    Address varchar(100)
);

create table Clients (
    Code int primary key,
    Name varchar(50) not null
);

create table Delivery (
    Code int primary key,
    Name varchar(50) not null
);

create table ReDelivery (
    Code int primary key,
    Name varchar(50) not null
);

-- spAddCompany and spEditCompany: SQL Server's stored procedures, here functions whose OUT
-- parameter "return" comes back as @Return: 0 when done, 1 when not.
create function spAddCompany(
    CompNo int, CompName varchar, AuthPer varchar, Add1 varchar, Add2 varchar, City varchar,
    Country varchar, Zip varchar, Phone varchar, Fax varchar, Email varchar,
    FSDt timestamp, FEDt timestamp, RunDt timestamp,
    CurrCode int, CurrName varchar, CurrSign varchar, CurrDt timestamp,
    SalCode varchar, SalReCode varchar, PurCode varchar, PurReCode varchar, FrCode varchar,
    TaxCode varchar, CommCode varchar, StkCode varchar, CshCode varchar, RoyCode varchar,
    HcCharges varchar, MkCode varchar, DiscCode varchar, OthCode varchar,
    out "return" int)
language plpgsql as $$
begin
    if exists (select 1 from RegComp where RegCode = CompNo) then
        "return" := 1;
        return;
    end if;
    insert into RegComp values (CompNo, CompName, AuthPer, Add1, Add2, City, Country, Zip, Phone,
        Fax, Email, FSDt, FEDt, RunDt, CurrCode, CurrName, CurrSign, CurrDt, SalCode, SalReCode,
        PurCode, PurReCode, FrCode, TaxCode, CommCode, StkCode, CshCode, RoyCode, HcCharges,
        MkCode, DiscCode, OthCode);
    "return" := 0;
end $$;

create function spEditCompany(
    CompNo int, CompName varchar, AuthPer varchar, Add1 varchar, Add2 varchar, City varchar,
    Country varchar, Zip varchar, Phone varchar, Fax varchar, Email varchar,
    out "return" int)
language plpgsql as $$
begin
    update RegComp set RegComp = CompName, RegAuth = AuthPer, RegAdd1 = Add1, RegAdd2 = Add2,
        RegCity = City, RegCntry = Country, RegZip = Zip, RegPhone = Phone, RegFax = Fax,
        RegEmail = Email
    where RegCode = CompNo;
    "return" := case when found then 0 else 1 end;
end $$;
