// The Lorsaza library's calls that PeldeTix does not make itself: the company profile added and
// then edited through Company in one transaction, and an InputControl sized by SetMaxLength.
using System;
using System.Data;
using System.Data.SqlClient;
using Lorsaza.CommonFunctions;
using Lorsaza.CompanyInforMation;
using Lorsaza.GeneralVariables;

class Program
{
    static void Main()
    {
        using (SqlConnection con = GeneralFunctions.GetConnection())
        {
            // compAdd and compEdit both run inside this one transaction, so nothing they write is
            // kept until Commit below. An exception before Commit leaves the transaction open, and
            // disposing the connection then rolls it back.
            SqlTransaction tran = con.BeginTransaction();
            // Company's members are static, so every value set here is still set when compEdit
            // runs. Only the phone, the city and Globe.gNewComp change between the two calls.
            Company.gCompName = "LorsaZa Consultancy Services";
            Company.gAuthPer = "R. Lorsa";
            Company.gAdd1 = "12 Station Road";
            Company.gCity = "Pune";
            Company.gCountry = "India";
            Company.gEmail = "office@lorsaza.example";
            Company.gFStartDt = new DateTime(2026, 4, 1);
            Company.gFEndDt = new DateTime(2027, 3, 31);
            Company.gRunDt = DateTime.Today;
            Company.gCDate = new DateTime(2026, 4, 1);
            Company.gCName = "Rupee";
            Company.gCSign = "Rs";
            Globe.gNewComp = 1;
            Console.WriteLine("compAdd (1 added, 0 already there): " + Company.compAdd(con, tran));

            Company.gPhone = "020 555 0100";
            Company.gCity = "Mumbai";
            Globe.gNewComp = 2;
            Console.WriteLine("compEdit (1 edited): " + Company.compEdit(con, tran));
            tran.Commit();

            // This read runs after Commit, on the same connection with no transaction, and takes
            // the first row of RegComp. An empty table makes Rows[0] throw.
            DataRow row = GeneralFunctions.ExecQReturnDS("Select RegComp,RegAuth,RegCity,RegPhone,RegFSDt,RegFEDt from RegComp", con).Tables[0].Rows[0];
            Console.WriteLine("RegComp: " + string.Join(" | ", row.ItemArray));
        }

        // The InputControl needs no connection, so it is built after the using block has closed
        // it.
        InputControl box = new InputControl();
        box.AcceptNegativeNumber = true;
        box.SetMaxLength(9, 2, true);
        Console.WriteLine("InputControl MaxLength for 9 whole and 2 decimal digits, commas and a minus sign: " + box.MaxLength);
    }
}
