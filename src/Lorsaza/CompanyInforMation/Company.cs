/*
 * Holds one company's profile in static fields and writes it to SQL Server through two stored
 * procedures, on a connection and transaction that the caller supplies. Callers first fill the
 * g-prefixed static properties. They then call compAdd when Globe.gNewComp is 1, or compEdit when
 * it is above 1. Each method builds a typed SqlParameter array from the fields and hands it to
 * GeneralFunctions.ExecuteSP. The add sends the address, the three dates, the currency fields and
 * a block of fixed codes, while the edit sends only the name, contact and address fields. Both
 * turn the procedure's @Return output into the method's int result, which is also kept in the
 * shared intReturn.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Lorsaza.GeneralVariables;
using Lorsaza.CommonFunctions;

namespace Lorsaza.CompanyInforMation
{
	/// <summary>
	/// Every member is static, so all instances and all callers read and write the same single
	/// company record; creating an instance gives no separate state.
	/// </summary>
	public class Company
	{
		private static int intCompNo;
		/// <summary>
		/// Name, contact and address text, sent by both compAdd and compEdit as nvarchar(50)
		/// parameters.
		/// </summary>
		private static string strCompName,strAuthPer,strAdd1,strAdd2,strCity;
		/// <summary>
		/// Country and Email go out as nvarchar(50), and Zip, Phone and Fax as nvarchar(15); a
		/// longer string is cut to that length when it is sent.
		/// </summary>
		private static string strCountry,strZip,strPhone,strFax,strEmail;
		/// <summary>
		/// Start, end and run dates, sent only by compAdd as SqlDbType.DateTime. If never set they
		/// stay DateTime.MinValue, which is below the range that SQL Server datetime accepts, so
		/// set them before adding.
		/// </summary>
		private static DateTime dttFStartDt,dttFEndDt,dttRunDt;
		private static int intCCode;
		/// <summary>
		/// Currency name and sign, sent only by compAdd, as nvarchar(50) and nvarchar(10).
		/// </summary>
		private static string strCName,strCSign;
		private static DateTime dttCDt;
		/// <summary>
		/// Result of the last add or edit; a call whose mode check fails returns 0.
		/// </summary>
		private static int intReturn;

		/// <summary>
		/// Empty, because nothing is held per instance; the static properties can be used without
		/// ever constructing the class.
		/// </summary>
		public Company()
		{
		}
		
		/// <summary>
		/// Each g-property below is a plain static get/set over its field, with no checks. Any
		/// value, including null or an overlong string, is stored as given and only meets limits
		/// when compAdd or compEdit sends it.
		/// </summary>
		public static int gCompNo
		{
			set
			{
				intCompNo=value;
			}
			get
			{
				return intCompNo;
			}
		}
		public static string gCompName
		{
			set
			{
				strCompName=value;
			}
			get
			{
				return strCompName;
			}
		}
		public static string gAuthPer
		{
			set
			{
				strAuthPer=value;
			}
			get
			{
				return strAuthPer;
			}
		}
		public static string gAdd1
		{
			set
			{
				strAdd1=value;
			}
			get
			{
				return strAdd1;
			}
		}
		public static string gAdd2
		{
			set
			{
				strAdd2=value;
			}
			get
			{
				return strAdd2;
			}
		}
		public static string gCity
		{
			set
			{
				strCity=value;
			}
			get
			{
				return strCity;
			}
		}
		public static string gZip
		{
			set
			{
				strZip=value;
			}
			get
			{
				return strZip;
			}
		}
		public static string gCountry
		{
			set
			{
				strCountry=value;
			}
			get
			{
				return strCountry;
			}
		}
		public static string gPhone
		{
			set
			{
				strPhone=value;
			}
			get
			{
				return strPhone;
			}
		}
		public static string gFax
		{
			set
			{
				strFax=value;
			}
			get
			{
				return strFax;
			}
		}
		public static string gEmail
		{
			set
			{
				strEmail=value;
			}
			get
			{
				return strEmail;
			}
		}
		/// <summary>
		/// Stored without being compared to gFEndDt; nothing here makes the start date come before
		/// the end date.
		/// </summary>
		public static DateTime gFStartDt
		{
			set
			{
				dttFStartDt=value;
			}
			get
			{
				return dttFStartDt;
			}
		}
		public static DateTime gFEndDt
		{
			set
			{
				dttFEndDt=value;
			}
			get
			{
				return dttFEndDt;
			}
		}
		public static DateTime gRunDt
		{
			set
			{
				dttRunDt=value;
			}
			get
			{
				return dttRunDt;
			}
		}
		public static int gCCode
		{
			set
			{
				intCCode=value;
			}
			get
			{
				return intCCode;
			}
		}
		public static string gCName
		{
			set
			{
				strCName=value;
			}
			get
			{
				return strCName;
			}
		}
		public static string gCSign
		{
			set
			{
				strCSign=value;
			}
			get
			{
				return strCSign;
			}
		}
		public static DateTime gCDate
		{
			set
			{
				dttCDt=value;
			}
			get
			{
				return dttCDt;
			}
		}

		public static int compEdit(SqlConnection con,SqlTransaction tran)
		{
			// Any gNewComp of 1 or less skips the update and returns 0.
			intReturn=0;
			if(Globe.gNewComp>1)
			{
				// Eleven input fields plus the @Return output. The dates, currency fields and
				// fixed codes that compAdd sends are not part of an edit.
				SqlParameter[] sqlParams=new SqlParameter[12];
				//@CompNo			int.....................
				sqlParams[0]=new SqlParameter();
				sqlParams[0].SqlDbType=SqlDbType.Int;
				sqlParams[0].Size=4;
				sqlParams[0].ParameterName="@CompNo";
				// Sent as the literal 1, whatever gCompNo holds.
				sqlParams[0].Value=1;
				//@CompName			nvarchar(50).....................
				sqlParams[1]=new SqlParameter();
				sqlParams[1].SqlDbType=SqlDbType.NVarChar;
				sqlParams[1].Size=50;
				sqlParams[1].ParameterName="@CompName";
				// Size 50 caps the text that is sent: a 60-character name reaches the procedure as
				// its first 50 characters.
				sqlParams[1].Value=strCompName;
				//@AuthPer			nvarchar(50).....................
				sqlParams[2]=new SqlParameter();
				sqlParams[2].SqlDbType=SqlDbType.NVarChar;
				sqlParams[2].Size=50;
				sqlParams[2].ParameterName="@AuthPer";
				sqlParams[2].Value=strAuthPer;
				//@Add1			nvarchar(50).....................
				sqlParams[3]=new SqlParameter();
				sqlParams[3].SqlDbType=SqlDbType.NVarChar;
				sqlParams[3].Size=50;
				sqlParams[3].ParameterName="@Add1";
				sqlParams[3].Value=strAdd1;
				//@Add2			nvarchar(50).....................
				sqlParams[4]=new SqlParameter();
				sqlParams[4].SqlDbType=SqlDbType.NVarChar;
				sqlParams[4].Size=50;
				sqlParams[4].ParameterName="@Add2";
				sqlParams[4].Value=strAdd2;
				//@City			nvarchar(50).....................
				sqlParams[5]=new SqlParameter();
				sqlParams[5].SqlDbType=SqlDbType.NVarChar;
				sqlParams[5].Size=50;
				sqlParams[5].ParameterName="@City";
				sqlParams[5].Value=strCity;
				//@Country			nvarchar(50).....................
				sqlParams[6]=new SqlParameter();
				sqlParams[6].SqlDbType=SqlDbType.NVarChar;
				sqlParams[6].Size=50;
				sqlParams[6].ParameterName="@Country";
				sqlParams[6].Value=strCountry;
				//@Zip			nvarchar(15).....................
				sqlParams[7]=new SqlParameter();
				sqlParams[7].SqlDbType=SqlDbType.NVarChar;
				sqlParams[7].Size=15;
				sqlParams[7].ParameterName="@Zip";
				// The three phone-style fields use size 15, so for example a 20-character phone
				// number is sent as 15 characters.
				sqlParams[7].Value=strZip;
				//@Phone			nvarchar(15).....................
				sqlParams[8]=new SqlParameter();
				sqlParams[8].SqlDbType=SqlDbType.NVarChar;
				sqlParams[8].Size=15;
				sqlParams[8].ParameterName="@Phone";
				sqlParams[8].Value=strPhone;
				//@Fax			nvarchar(15).....................
				sqlParams[9]=new SqlParameter();
				sqlParams[9].SqlDbType=SqlDbType.NVarChar;
				sqlParams[9].Size=15;
				sqlParams[9].ParameterName="@Fax";
				sqlParams[9].Value=strFax;
				//@Email			nvarchar(50).....................
				sqlParams[10]=new SqlParameter();
				sqlParams[10].SqlDbType=SqlDbType.NVarChar;
				sqlParams[10].Size=50;
				sqlParams[10].ParameterName="@Email";
				sqlParams[10].Value=strEmail;
				//@Return			int(4)........RETURN VALUE(0/1)......................	
				sqlParams[11]=new SqlParameter();
				sqlParams[11].SqlDbType=SqlDbType.Int;
				// Output direction, so the value read after ExecuteSP comes from the procedure
				// rather than from this code.
				sqlParams[11].Direction=ParameterDirection.Output;
				sqlParams[11].ParameterName="@Return";
				GeneralFunctions.ExecuteSP("spEditCompany",sqlParams,con,tran);
				// The mapping is inverted: an @Return of 0 becomes 1, and any other value, such as
				// 1 or -1, becomes 0. The value passes through ToString and Convert.ToInt32, so a
				// DBNull result turns into an empty string and throws FormatException.
				if(Convert.ToInt32(sqlParams[11].Value.ToString())==0)
					intReturn=1;
				else
					intReturn=0;
			}
			// intReturn was reset to 0 at the top, so a skipped call returns 0 even when an
			// earlier call left 1 there.
			return intReturn;
		}
		public static int compAdd(SqlConnection con,SqlTransaction tran)
		{
			// For any other gNewComp the insert is skipped and 0 is returned.
			intReturn=0;
			if(Globe.gNewComp==1)
			{
				// This holds 32 inputs plus the output at index 32. The result is read by
				// position, so the output index must move if a parameter is added or removed, as
				// index 11 must in compEdit.
				SqlParameter[] sqlParams=new SqlParameter[33];
				//@CompNo			int.....................
				sqlParams[0]=new SqlParameter();
				sqlParams[0].SqlDbType=SqlDbType.Int;
				sqlParams[0].Size=4;
				sqlParams[0].ParameterName="@CompNo";
				sqlParams[0].Value=1;
				//@CompName			nvarchar(50).....................
				sqlParams[1]=new SqlParameter();
				sqlParams[1].SqlDbType=SqlDbType.NVarChar;
				sqlParams[1].Size=50;
				sqlParams[1].ParameterName="@CompName";
				sqlParams[1].Value=strCompName;
				//@AuthPer			nvarchar(50).....................
				sqlParams[2]=new SqlParameter();
				sqlParams[2].SqlDbType=SqlDbType.NVarChar;
				sqlParams[2].Size=50;
				sqlParams[2].ParameterName="@AuthPer";
				sqlParams[2].Value=strAuthPer;
				//@Add1			nvarchar(50).....................
				sqlParams[3]=new SqlParameter();
				sqlParams[3].SqlDbType=SqlDbType.NVarChar;
				sqlParams[3].Size=50;
				sqlParams[3].ParameterName="@Add1";
				sqlParams[3].Value=strAdd1;
				//@Add2			nvarchar(50).....................
				sqlParams[4]=new SqlParameter();
				sqlParams[4].SqlDbType=SqlDbType.NVarChar;
				sqlParams[4].Size=50;
				sqlParams[4].ParameterName="@Add2";
				sqlParams[4].Value=strAdd2;
				//@City			nvarchar(50).....................
				sqlParams[5]=new SqlParameter();
				sqlParams[5].SqlDbType=SqlDbType.NVarChar;
				sqlParams[5].Size=50;
				sqlParams[5].ParameterName="@City";
				sqlParams[5].Value=strCity;
				//@Country			nvarchar(50).....................
				sqlParams[6]=new SqlParameter();
				sqlParams[6].SqlDbType=SqlDbType.NVarChar;
				sqlParams[6].Size=50;
				sqlParams[6].ParameterName="@Country";
				sqlParams[6].Value=strCountry;
				//@Zip			nvarchar(15).....................
				sqlParams[7]=new SqlParameter();
				sqlParams[7].SqlDbType=SqlDbType.NVarChar;
				sqlParams[7].Size=15;
				sqlParams[7].ParameterName="@Zip";
				sqlParams[7].Value=strZip;
				//@Phone			nvarchar(15).....................
				sqlParams[8]=new SqlParameter();
				sqlParams[8].SqlDbType=SqlDbType.NVarChar;
				sqlParams[8].Size=15;
				sqlParams[8].ParameterName="@Phone";
				sqlParams[8].Value=strPhone;
				//@Fax			nvarchar(15).....................
				sqlParams[9]=new SqlParameter();
				sqlParams[9].SqlDbType=SqlDbType.NVarChar;
				sqlParams[9].Size=15;
				sqlParams[9].ParameterName="@Fax";
				sqlParams[9].Value=strFax;
				//@Email			nvarchar(50).....................
				sqlParams[10]=new SqlParameter();
				sqlParams[10].SqlDbType=SqlDbType.NVarChar;
				sqlParams[10].Size=50;
				sqlParams[10].ParameterName="@Email";
				sqlParams[10].Value=strEmail;
				//@FSDt			datetime(8).....................
				sqlParams[11]=new SqlParameter();
				sqlParams[11].SqlDbType=SqlDbType.DateTime;
				sqlParams[11].Size=8;
				sqlParams[11].ParameterName="@FSDt";
				sqlParams[11].Value=dttFStartDt;
				//@FEDt			datetime(8).....................
				sqlParams[12]=new SqlParameter();
				sqlParams[12].SqlDbType=SqlDbType.DateTime;
				sqlParams[12].Size=8;
				sqlParams[12].ParameterName="@FEDt";
				sqlParams[12].Value=dttFEndDt;
				//@RunDt			datetime(8).....................
				sqlParams[13]=new SqlParameter();
				sqlParams[13].SqlDbType=SqlDbType.DateTime;
				sqlParams[13].Size=8;
				sqlParams[13].ParameterName="@RunDt";
				sqlParams[13].Value=dttRunDt;
				//@CurrCode			int(4).....................
				sqlParams[14]=new SqlParameter();
				sqlParams[14].SqlDbType=SqlDbType.Int;
				sqlParams[14].Size=4;
				sqlParams[14].ParameterName="@CurrCode";
				// @CurrCode is the literal 1, not intCCode, so gCCode has no effect on the insert.
				sqlParams[14].Value=1;
				//@CurrName			nvarchar(50).....................
				sqlParams[15]=new SqlParameter();
				sqlParams[15].SqlDbType=SqlDbType.NVarChar;
				sqlParams[15].Size=50;
				sqlParams[15].ParameterName="@CurrName";
				sqlParams[15].Value=strCName;
				//@CurrSign			nvarchar(10).....................
				sqlParams[16]=new SqlParameter();
				sqlParams[16].SqlDbType=SqlDbType.NVarChar;
				sqlParams[16].Size=10;
				sqlParams[16].ParameterName="@CurrSign";
				sqlParams[16].Value=strCSign;
				//@CurrDt			datetime(8).....................
				sqlParams[17]=new SqlParameter();
				sqlParams[17].SqlDbType=SqlDbType.DateTime;
				sqlParams[17].Size=8;
				sqlParams[17].ParameterName="@CurrDt";
				sqlParams[17].Value=dttCDt;
				//@SalCode			nvarchar(10).....................
				sqlParams[18]=new SqlParameter();
				sqlParams[18].SqlDbType=SqlDbType.NVarChar;
				sqlParams[18].Size=10;
				sqlParams[18].ParameterName="@SalCode";
				// From here to @OthCode, each parameter is a fixed nine-character string literal
				// sent unchanged on every add; each one fits the declared nvarchar(10).
				sqlParams[18].Value="000000017";
				//@SalReCode			nvarchar(10).....................
				sqlParams[19]=new SqlParameter();
				sqlParams[19].SqlDbType=SqlDbType.NVarChar;
				sqlParams[19].Size=10;
				sqlParams[19].ParameterName="@SalReCode";
				sqlParams[19].Value="000000054";
				//@PurCode			nvarchar(10).....................
				sqlParams[20]=new SqlParameter();
				sqlParams[20].SqlDbType=SqlDbType.NVarChar;
				sqlParams[20].Size=10;
				sqlParams[20].ParameterName="@PurCode";
				sqlParams[20].Value="000000018";
				//@PurReCode			nvarchar(10).....................
				sqlParams[21]=new SqlParameter();
				sqlParams[21].SqlDbType=SqlDbType.NVarChar;
				sqlParams[21].Size=10;
				sqlParams[21].ParameterName="@PurReCode";
				sqlParams[21].Value="000000055";
				//@FrCode			nvarchar(10).....................
				sqlParams[22]=new SqlParameter();
				sqlParams[22].SqlDbType=SqlDbType.NVarChar;
				sqlParams[22].Size=10;
				sqlParams[22].ParameterName="@FrCode";
				sqlParams[22].Value="000000056";
				//@TaxCode			nvarchar(10).....................
				sqlParams[23]=new SqlParameter();
				sqlParams[23].SqlDbType=SqlDbType.NVarChar;
				sqlParams[23].Size=10;
				sqlParams[23].ParameterName="@TaxCode";
				sqlParams[23].Value="000000075";
				//@CommCode			nvarchar(10).....................
				sqlParams[24]=new SqlParameter();
				sqlParams[24].SqlDbType=SqlDbType.NVarChar;
				sqlParams[24].Size=10;
				sqlParams[24].ParameterName="@CommCode";
				sqlParams[24].Value="000000076";
				//@StkCode			nvarchar(10).....................
				sqlParams[25]=new SqlParameter();
				sqlParams[25].SqlDbType=SqlDbType.NVarChar;
				sqlParams[25].Size=10;
				sqlParams[25].ParameterName="@StkCode";
				sqlParams[25].Value="000000047";
				//@CshCode			nvarchar(10).....................
				sqlParams[26]=new SqlParameter();
				sqlParams[26].SqlDbType=SqlDbType.NVarChar;
				sqlParams[26].Size=10;
				sqlParams[26].ParameterName="@CshCode";
				sqlParams[26].Value="000000003";
				//@RoyCode			nvarchar(10).....................
				sqlParams[27]=new SqlParameter();
				sqlParams[27].SqlDbType=SqlDbType.NVarChar;
				sqlParams[27].Size=10;
				sqlParams[27].ParameterName="@RoyCode";
				sqlParams[27].Value="000000077";
				//@HcCharges			nvarchar(10).....................
				sqlParams[28]=new SqlParameter();
				sqlParams[28].SqlDbType=SqlDbType.NVarChar;
				sqlParams[28].Size=10;
				sqlParams[28].ParameterName="@HcCharges";
				sqlParams[28].Value="000000078";
				//@MkCode			nvarchar(10).....................
				sqlParams[29]=new SqlParameter();
				sqlParams[29].SqlDbType=SqlDbType.NVarChar;
				sqlParams[29].Size=10;
				sqlParams[29].ParameterName="@MkCode";
				sqlParams[29].Value="000000071";
				//@DiscCode			nvarchar(10).....................
				sqlParams[30]=new SqlParameter();
				sqlParams[30].SqlDbType=SqlDbType.NVarChar;
				sqlParams[30].Size=10;
				sqlParams[30].ParameterName="@DiscCode";
				sqlParams[30].Value="000000079";
				//@OthCode			nvarchar(10).....................
				sqlParams[31]=new SqlParameter();
				sqlParams[31].SqlDbType=SqlDbType.NVarChar;
				sqlParams[31].Size=10;
				sqlParams[31].ParameterName="@OthCode";
				sqlParams[31].Value="000000058";
				//@Return			int(4)........RETURN VALUE(0/1)......................	
				sqlParams[32]=new SqlParameter();
				sqlParams[32].SqlDbType=SqlDbType.Int;
				sqlParams[32].Direction=ParameterDirection.Output;
				sqlParams[32].ParameterName="@Return";
				GeneralFunctions.ExecuteSP("spAddCompany",sqlParams,con,tran);
				// The result is handled as in compEdit: an @Return of 0 maps to 1, anything else
				// maps to 0, and a DBNull value throws.
				if(Convert.ToInt32(sqlParams[32].Value.ToString())==0)
					intReturn=1;
				else
					intReturn=0;
			}
			return intReturn;
		}
	}
}
