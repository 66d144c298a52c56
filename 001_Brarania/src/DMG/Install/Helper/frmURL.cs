/*
 * Dialog that asks for a web service address and, on Ok, writes it as the WebServiceURL value
 * under a subkey of HKEY_LOCAL_MACHINE. A caller can prefill the text box through the url property
 * before showing it. Blank input is rejected with a message, and the dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Brarania.DMG.Install.Helper
{
	/// <summary>
	/// Summary description for frmURL.
	/// </summary>
	public class frmURL : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtURL;
		private System.Windows.Forms.Button cmdOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmURL()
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtURL = new System.Windows.Forms.TextBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Web service url ";
			// 
			// txtURL
			// 
			this.txtURL.Location = new System.Drawing.Point(108, 7);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(340, 20);
			this.txtURL.TabIndex = 1;
			this.txtURL.Text = "";
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(374, 32);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 2;
			this.cmdOk.Text = "Ok";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// frmURL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 61);
			this.ControlBox = false;
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.txtURL);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmURL";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Web service url";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Trim is used only for the emptiness check, so a non-blank entry is stored untrimmed,
			// with any leading or trailing spaces.
			if(txtURL.Text.Trim().Length.Equals(0))
			{
				MessageBox.Show("Please enter url","Validation",MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
			else
			{
				// CreateSubKey opens the key if it already exists, so a value written earlier is
				// overwritten.
				RegistryKey oKey=Registry.LocalMachine.CreateSubKey("Software\\BraraNia\\OneSite\\DMS");
				oKey.SetValue("WebServiceURL",txtURL.Text);
				oKey.Close();
				this.Hide();
				this.Close();
				this.Dispose();
			}
		}

		public string url
		{
			set{txtURL.Text=value;}
			get{return txtURL.Text;}
		}
	}
}
