/*
 * Runs the login window, which is also the program's entry point. On load it reads a run counter
 * from a file in the system directory, stops once the count passes 15, and otherwise writes the
 * count back one higher. It then opens the shared connection and fills the role list. On login it
 * checks the name, password and role against the database and stores the role, user and company
 * details in shared static globals. It records the login in CurrentUser and LogInInfo, then shows
 * the next form and hides this one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Resources;

namespace PeldeTix
{
	/// <summary>
	/// Summary description for frmUserLogin.
	/// </summary>
	public class frmUserLogin : System.Windows.Forms.Form
	{
		#region "Declaration"
		private System.Windows.Forms.Panel panLogo;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblSys;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkSavePwd;
		private System.Windows.Forms.ComboBox cmbRole;
		private System.Windows.Forms.Label lblAccess;
		private System.Windows.Forms.Label lblPass;
		private System.Windows.Forms.Label lblUname;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.TextBox txtUname;
		private System.Windows.Forms.TextBox txtPass;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panUDet;
		private System.Windows.Forms.Button button1;

		
		private string strDSource;
		private string strUID;
		private string strPwd;
		private string strDBName;

		private System.Collections.Hashtable userRight;    
		private bool blnAdd=false;
		private bool blnEdit=false;
		private bool blnDel=false;
		private bool blnReport=false;
       
		private string strCon;
		private string strqry;
		private string v;
		private int i;
		/// <summary>
		/// Holds the counter text in the Load handler and the next LogInInfo code during login;
		/// each use overwrites the other.
		/// </summary>
		private string val;
		private string s;
		private System.Data.DataTable dt;
		private object o;
		/// <summary>
		/// Set near the end of frmUserLogin_Load and passed to every query in btnLogin_Click, so
		/// Load must run before any login.
		/// </summary>
		private SqlConnection con;
		private DataSet ds;
		private bool f=true;
		private string strSavePwd;
		private string strQry;
		private string strRd;
		private FileInfo fir;
		private System.IO.StreamReader sr;
		private string strPath;
		private string strID;
		private string strDB;
		private System.Windows.Forms.ToolTip toolTip1;
		private string strUserID;
		private string strPassword;
		private string strRName;
		private bool m=true;
		private string strPass;
		
		private int intUID;
		private int intRID;
		#endregion

		public frmUserLogin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose frees the components container; it owns toolTip1, which is
			// created with this.components.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds and places every control. The images come from the form's resources by key, and
		/// SuspendLayout/ResumeLayout bracket the changes so layout runs once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmUserLogin));
			this.panLogo = new System.Windows.Forms.Panel();
			this.lblSys = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.chkSavePwd = new System.Windows.Forms.CheckBox();
			this.cmbRole = new System.Windows.Forms.ComboBox();
			this.lblAccess = new System.Windows.Forms.Label();
			this.lblPass = new System.Windows.Forms.Label();
			this.lblUname = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnLogin = new System.Windows.Forms.Button();
			this.txtUname = new System.Windows.Forms.TextBox();
			this.txtPass = new System.Windows.Forms.TextBox();
			this.panUDet = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panLogo.SuspendLayout();
			this.panUDet.SuspendLayout();
			this.SuspendLayout();
			// 
			// panLogo
			// 
			this.panLogo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(220)), ((System.Byte)(232)));
			this.panLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panLogo.Controls.Add(this.lblSys);
			this.panLogo.Controls.Add(this.label3);
			this.panLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panLogo.ForeColor = System.Drawing.Color.Pink;
			this.panLogo.Location = new System.Drawing.Point(64, 56);
			this.panLogo.Name = "panLogo";
			this.panLogo.Size = new System.Drawing.Size(544, 152);
			this.panLogo.TabIndex = 2;
			// 
			// lblSys
			// 
			this.lblSys.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSys.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.lblSys.Location = new System.Drawing.Point(144, 64);
			this.lblSys.Name = "lblSys";
			this.lblSys.Size = new System.Drawing.Size(312, 32);
			this.lblSys.TabIndex = 0;
			this.lblSys.Text = "LorsaZa Consultancy Services";
			this.lblSys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(220)), ((System.Byte)(232)));
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.Location = new System.Drawing.Point(16, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(176, 160);
			this.label3.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.label4.Location = new System.Drawing.Point(280, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(160, 24);
			this.label4.TabIndex = 9;
			this.label4.Text = "USER LOGIN";
			this.label4.Click += new System.EventHandler(this.label4_Click);
			// 
			// chkSavePwd
			// 
			this.chkSavePwd.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(220)), ((System.Byte)(232)));
			this.chkSavePwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkSavePwd.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.chkSavePwd.Location = new System.Drawing.Point(424, 136);
			this.chkSavePwd.Name = "chkSavePwd";
			this.chkSavePwd.Size = new System.Drawing.Size(104, 32);
			this.chkSavePwd.TabIndex = 3;
			this.chkSavePwd.Text = "Save Password";
			this.chkSavePwd.Visible = false;
			// 
			// cmbRole
			// 
			this.cmbRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRole.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbRole.ItemHeight = 15;
			this.cmbRole.Location = new System.Drawing.Point(232, 80);
			this.cmbRole.Name = "cmbRole";
			this.cmbRole.Size = new System.Drawing.Size(202, 23);
			this.cmbRole.TabIndex = 4;
			this.toolTip1.SetToolTip(this.cmbRole, "Select Ur AccessLevel");
			this.cmbRole.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbRole_KeyPress);
			// 
			// lblAccess
			// 
			this.lblAccess.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(220)), ((System.Byte)(232)));
			this.lblAccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAccess.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.lblAccess.Location = new System.Drawing.Point(104, 80);
			this.lblAccess.Name = "lblAccess";
			this.lblAccess.Size = new System.Drawing.Size(128, 23);
			this.lblAccess.TabIndex = 16;
			this.lblAccess.Text = "Access Level";
			// 
			// lblPass
			// 
			this.lblPass.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(220)), ((System.Byte)(232)));
			this.lblPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPass.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.lblPass.Location = new System.Drawing.Point(104, 48);
			this.lblPass.Name = "lblPass";
			this.lblPass.Size = new System.Drawing.Size(85, 23);
			this.lblPass.TabIndex = 15;
			this.lblPass.Text = "Password";
			// 
			// lblUname
			// 
			this.lblUname.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(220)), ((System.Byte)(232)));
			this.lblUname.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblUname.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.lblUname.Location = new System.Drawing.Point(104, 16);
			this.lblUname.Name = "lblUname";
			this.lblUname.Size = new System.Drawing.Size(120, 23);
			this.lblUname.TabIndex = 14;
			this.lblUname.Text = "User Name";
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(154)), ((System.Byte)(174)), ((System.Byte)(206)));
			this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
			this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExit.Location = new System.Drawing.Point(296, 152);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 24);
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "&Exit";
			this.toolTip1.SetToolTip(this.btnExit, "click Exit Application Close");
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnLogin
			// 
			this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(154)), ((System.Byte)(174)), ((System.Byte)(206)));
			this.btnLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLogin.ForeColor = System.Drawing.Color.White;
			this.btnLogin.Image = ((System.Drawing.Image)(resources.GetObject("btnLogin.Image")));
			this.btnLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLogin.Location = new System.Drawing.Point(216, 152);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(75, 24);
			this.btnLogin.TabIndex = 5;
			this.btnLogin.Text = "&Login";
			this.toolTip1.SetToolTip(this.btnLogin, "Click LoginButton Main Form Open");
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// txtUname
			// 
			this.txtUname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtUname.Location = new System.Drawing.Point(232, 16);
			this.txtUname.Name = "txtUname";
			this.txtUname.Size = new System.Drawing.Size(200, 21);
			this.txtUname.TabIndex = 1;
			this.txtUname.Text = "";
			this.toolTip1.SetToolTip(this.txtUname, "Enter Ur UserName");
			this.txtUname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUname_KeyPress);
			this.txtUname.TextChanged += new System.EventHandler(this.txtUname_TextChanged);
			// 
			// txtPass
			// 
			this.txtPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPass.Location = new System.Drawing.Point(232, 48);
			this.txtPass.Name = "txtPass";
			this.txtPass.PasswordChar = '*';
			this.txtPass.Size = new System.Drawing.Size(200, 21);
			this.txtPass.TabIndex = 2;
			this.txtPass.Text = "";
			this.toolTip1.SetToolTip(this.txtPass, "Enter Ur Password");
			this.txtPass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPass_KeyPress);
			// 
			// panUDet
			// 
			this.panUDet.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(220)), ((System.Byte)(232)));
			this.panUDet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panUDet.Controls.Add(this.chkSavePwd);
			this.panUDet.Controls.Add(this.cmbRole);
			this.panUDet.Controls.Add(this.lblAccess);
			this.panUDet.Controls.Add(this.lblPass);
			this.panUDet.Controls.Add(this.lblUname);
			this.panUDet.Controls.Add(this.btnExit);
			this.panUDet.Controls.Add(this.btnLogin);
			this.panUDet.Controls.Add(this.txtUname);
			this.panUDet.Controls.Add(this.txtPass);
			this.panUDet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panUDet.Location = new System.Drawing.Point(64, 208);
			this.panUDet.Name = "panUDet";
			this.panUDet.Size = new System.Drawing.Size(544, 208);
			this.panUDet.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(154)), ((System.Byte)(174)), ((System.Byte)(206)));
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.Location = new System.Drawing.Point(336, 432);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(128, 24);
			this.button1.TabIndex = 17;
			this.button1.Text = "&NewCompany";
			this.toolTip1.SetToolTip(this.button1, "click NewCompany New Form Open");
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// frmUserLogin
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 17);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(154)), ((System.Byte)(174)), ((System.Byte)(206)));
			this.ClientSize = new System.Drawing.Size(674, 479);
			this.ControlBox = false;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.panUDet);
			this.Controls.Add(this.panLogo);
			this.Controls.Add(this.button1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmUserLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Login Form";
			this.Load += new System.EventHandler(this.frmUserLogin_Load);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.frmUserLogin_Validating);
			this.Validated += new System.EventHandler(this.frmUserLogin_Validated);
			this.Activated += new System.EventHandler(this.frmUserLogin_Activated);
			this.MouseEnter += new System.EventHandler(this.frmUserLogin_MouseEnter);
			this.panLogo.ResumeLayout(false);
			this.panUDet.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region "main"

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and other
		/// COM-based features.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// This form becomes the main form, so closing it would end the message loop; the login
			// path hides it instead.
			Application.Run(new frmUserLogin());
		}

		private void btnStart_Click(object sender, System.EventArgs e) 
		{
		
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			
			// The form has no control box, so this button is its visible way to end the program.
			Application.Exit();
			
		}

		/// <summary>
		/// Doubles each single quote so a value stays inside a quoted SQL literal; for example,
		/// O'Neil becomes O''Neil. Null passes through unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? value : value.Replace("'","''");
		}
		

		/// <summary>
		/// Checks the inputs, then the user, password and role, in that order. Each failure shows a
		/// message, focuses the offending field and returns before any global is set. On success it
		/// loads company data, logs the login and opens the next form.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(txtUname.Text.Trim()=="")
				{
					MessageBox.Show("User Name cann't be empty","User Login",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtUname.Focus();
					return;
				}

				if(txtPass.Text.Trim()=="")
				{
					MessageBox.Show("Password cann't be empty","User Login",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtPass.Focus();
					return;
				}

				// cmbRole is a DropDownList, so its text is empty only when no item is selected.
				if(cmbRole.Text=="")
				{
					MessageBox.Show("Access Level should select","User Login",MessageBoxButtons.OK,MessageBoxIcon.Information);
					cmbRole.Focus();
					return;
				}

				// The lookup uses the trimmed name; only the first matching row is read below.
				strQry="Select UserID,Password from Users Where UserName='" + SqlText(txtUname.Text.Trim()) + "'";
				
				
				ds=Lorsaza.CommonFunctions.GeneralFunctions.ExecQReturnDS(strQry,con);
				if (ds.Tables[0].Rows.Count != 0)
				{
					intUID=Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0].ToString());
					strPass=ds.Tables[0].Rows[0].ItemArray[1].ToString();
					
					// Plain string equality, so case matters; the typed password is trimmed, but
					// the stored one is not.
					if (strPass==txtPass.Text.Trim())
					{
						strRName=cmbRole.SelectedValue.ToString();
						// CheckUserRole returns the role id through intRID, which becomes the
						// global role id below.
						if (!Lorsaza.CommonFunctions.GeneralFunctions.CheckUserRole(intUID,strRName,out intRID,con))
						{
							MessageBox.Show("User not exists in this Role","User Login",MessageBoxButtons.OK,MessageBoxIcon.Information);
							cmbRole.Focus();
							return;
						}
					
						Lorsaza.GeneralVariables.Globe.gRoleID=intRID;
				
						// When checked, SavePwd is first set to 'N' on rows whose name and
						// password both differ, then to 'Y' on the matching row; unchecked, the
						// matching row gets 'N'.
						if(chkSavePwd.Checked)
						{
							strQry ="Update Users Set SavePwd='N' Where UserName<>'" + SqlText(txtUname.Text) + "' and " + "Password<>'" + SqlText(txtPass.Text) + "'";  
							Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry(strQry,con);
							strQry="Update Users Set SavePwd='Y' Where UserName='" + SqlText(txtUname.Text) + "' and " + "Password='" + SqlText(txtPass.Text) + "'";
							Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry(strQry,con);
						}
						else
						{
							strQry="Update Users Set SavePwd='N' Where UserName='" + SqlText(txtUname.Text) + "' and " + "Password='" + SqlText(txtPass.Text) + "'"; 
							Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry(strQry,con);
						}
			
					}
					else
					{
						MessageBox.Show("Invalid Password... Unable to Login","User Login",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txtPass.Focus();
						return;
					}
					
					
				}
				else 
				{
					MessageBox.Show("Invalid UserName... Unable to Login","User Login",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtUname.Focus();
					return ;
					
				}

				// Set only after the password and role checks pass; the LogInInfo queries below
				// read it back.
				Lorsaza.GeneralVariables.Globe.gUserLogin=txtUname.Text;

				strQry="Select RegComp,RegAuth,RegAdd1,RegAdd2,RegCity,RegCntry,RegEmail,RegPhone,RegFax,RegZip,RegFSDt,RegFEDt,RegRDt,RegCName,RegCSign from RegComp";
				
				ds=Lorsaza.CommonFunctions.GeneralFunctions.ExecQReturnDS(strQry,con);
				// Only the first RegComp row is read. With no row, the company globals keep
				// whatever values they already had.
				if (ds.Tables[0].Rows.Count != 0)
				{
					
					Lorsaza.CompanyInforMation.Company.gCompName=(ds.Tables[0].Rows[0].ItemArray[0].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[0].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gAuthPer=(ds.Tables[0].Rows[0].ItemArray[1].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[1].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gAdd1=(ds.Tables[0].Rows[0].ItemArray[2].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[2].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gAdd2=(ds.Tables[0].Rows[0].ItemArray[3].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[3].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gCity=(ds.Tables[0].Rows[0].ItemArray[4].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[4].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gCountry=(ds.Tables[0].Rows[0].ItemArray[5].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[5].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gEmail=(ds.Tables[0].Rows[0].ItemArray[6].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[6].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gPhone=(ds.Tables[0].Rows[0].ItemArray[7].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[7].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gFax=(ds.Tables[0].Rows[0].ItemArray[8].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[8].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gZip=(ds.Tables[0].Rows[0].ItemArray[9].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[9].ToString().Trim());
					// An empty date gives null, which Convert.ToDateTime reads as DateTime.MinValue, a date never set.
					Lorsaza.CompanyInforMation.Company.gFStartDt=Convert.ToDateTime(ds.Tables[0].Rows[0].ItemArray[10].ToString().Trim().Length==0 ? null:ds.Tables[0].Rows[0].ItemArray[10].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gFEndDt=Convert.ToDateTime(ds.Tables[0].Rows[0].ItemArray[11].ToString().Trim().Length==0 ? null:ds.Tables[0].Rows[0].ItemArray[11].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gRunDt=Convert.ToDateTime(ds.Tables[0].Rows[0].ItemArray[12].ToString().Trim().Length==0 ? null:ds.Tables[0].Rows[0].ItemArray[12].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gCName=(ds.Tables[0].Rows[0].ItemArray[13].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[13].ToString().Trim());
					Lorsaza.CompanyInforMation.Company.gCSign=(ds.Tables[0].Rows[0].ItemArray[14].ToString().Trim().Length==0 ? "":ds.Tables[0].Rows[0].ItemArray[14].ToString().Trim());
				}
				
				// Deleting before inserting leaves CurrentUser with exactly the one name just
				// logged in.
				Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry("Delete from CurrentUser",con);
				Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry("Insert into CurrentUser values('" + SqlText(txtUname.Text)+ "')",con);
				
				
				
				//LOGGING OF THE DETAILS OF USERLOGINS.........................................

				
			
							try
							{
								// The next code is max(Code)+1. For example, a max of 41 gives
								// "42"; an empty table gives DBNull and so "1".
								o=Lorsaza.CommonFunctions.GeneralFunctions.ExecQReturnSC("Select max(Code) from LogInInfo",con);
                               if(o==System.DBNull.Value)
									val="1";
								else
								{
									
									i=Convert.ToInt32(o.ToString())+1;
									val=i.ToString();
								}


							}
							catch(Exception )
							{
								// Any failure in the max query or the conversion also restarts
								// numbering at "1".
								val="1";
							}
				try
				{
				
					// The date is concatenated through DateTime's default string form, which
					// follows the current culture; the same form is used by the insert.
					o=Lorsaza.CommonFunctions.GeneralFunctions.ExecQReturnSC("Select code from LogInInfo where Recruiter='"+SqlText(Lorsaza.GeneralVariables.Globe.gUserLogin) +"' and [Date]='" + System.DateTime.Now.Date + "'",con);
					// With no entry for this user today, a new row is added with the code computed
					// above and four '0' fields.
					if(o==System.DBNull.Value)
					{
		               Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry("Insert into  LogInInfo values('" + val + "','" + System.DateTime.Now.Date + "','" + System.DateTime.Now.ToShortTimeString() + "','" + SqlText(Lorsaza.GeneralVariables.Globe.gUserLogin) +"','0','0','0','0')",con);   
					}
					else
					{
						// An existing entry for today is reused, and only its login time is
						// refreshed.
						i=Convert.ToInt32(o.ToString());
						Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry("Update Logininfo set [login time]='" + System.DateTime.Now.ToShortTimeString() + "' where code='" + i + "'",con);
					}
				}
				catch (Exception )
				{
					// Any exception in the lookup or update above falls back to inserting a new
					// row.
					Lorsaza.CommonFunctions.GeneralFunctions.ExecuteQry("Insert into  LogInInfo values('" + val + "','" + System.DateTime.Now.Date + "','" + System.DateTime.Now.ToShortTimeString() + "','" + SqlText(Lorsaza.GeneralVariables.Globe.gUserLogin) +"','0','0','0','0')",con);   
				}


			    
				FrmTrail frmTrial=new FrmTrail();
				frmTrial.Show();
				
				// Hiding keeps the main form alive, so Application.Run keeps the program running
				// behind FrmTrail.
				this.Hide();
			}
			catch (Exception exp)
			{
				// Any exception in the login steps, including database errors, ends up here as a
				// full exception text.
				MessageBox.Show(exp.ToString());
			}
			
		}

		#endregion

		#region "FormLoad Events"

		private void frmUserLogin_Load(object sender, System.EventArgs e)
		{
			Lorsaza.GeneralVariables.Globe.CaseStyle="1";
			
			string strLine;	 
			try
			{
				// The same directory path in s is used for both reading and rewriting the counter.
				s=System.Environment.SystemDirectory.ToString();
                
				using(StreamReader sr=new StreamReader(s + "/" + "WinHSys.dll"))
				{
					// Only the last line survives the loop, so the counter is the file's final
					// line.
					while((strLine=sr.ReadLine())!=null)
						val=strLine;
					
				}
					
			}
			catch(Exception )
			{
				// A missing or unreadable counter file is recreated holding 0, and Load returns
				// before the connection is opened or roles are filled.
				i=0;
				using(StreamWriter sw=new StreamWriter(s+"/" +"WinHSys.dll"))
				{
					sw.WriteLine(i.ToString());
				}
				
				m=false;
				return;
			}
			if(!m)
				Application.Exit();
				
			i=Convert.ToInt32(val);
			// For example, a stored 15 passes and is written back as 16; on the next start, 16
			// shows the expiry message and exits.
			if(i >15)
			{
				MessageBox.Show(" Trail of Execution period is Expired "+
					"For more Information  visit our WebSite: www.vendor.example or Email id: info@vendor.example","lorsaza");
				Application.Exit();
			}
			else
			{
				using(StreamWriter sw=new StreamWriter(s + "/" +"WinHSys.dll"))
				{
					
					i++;
					val=i.ToString();
					sw.WriteLine(val);
				}
			}
			

			// The connection is opened only after the counter check has passed.
			con = Lorsaza.CommonFunctions.GeneralFunctions.GetConnection();

			// Fills the role list from UserRoles; btnLogin_Click reads the chosen role back
			// through SelectedValue.
			strQry="select Name,Displayname From UserRoles";
			Lorsaza.CommonFunctions.GeneralFunctions.FillCombo(cmbRole,strQry,con);
			
		}
		#endregion

		#region "Focus Events"
		private void frmUserLogin_Activated(object sender, System.EventArgs e)
		{
			
		}

		private void cmbComp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void cmbComp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void txtUname_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			
		}

		private void txtPass_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Each typed character is passed to the shared gKeyEnter handler; cmbRole does the
			// same.
			Lorsaza.GeneralVariables.Globe.gKeyEnter(e.KeyChar);
		}
		

		private void cmbComp_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void cmbComp_Validated(object sender, System.EventArgs e)
		{
		}

		private void cmbRole_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Lorsaza.GeneralVariables.Globe.gKeyEnter(e.KeyChar);
		}

		#endregion

		#region "MouseEvents"

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		

		#endregion

		/// <summary>
		/// Like the other empty handlers wired in InitializeComponent, this one can only be removed
		/// together with its subscription there, or the class will not compile.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
		
		}

		private void label4_Click(object sender, System.EventArgs e)
		{
		
		}

		private void frmUserLogin_MouseEnter(object sender, System.EventArgs e)
		{
		
		}

		private void txtUname_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void frmUserLogin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void frmUserLogin_Validated(object sender, System.EventArgs e)
		{
		
		}
	}
}
