/*
 * Installer dialog that picks a target environment and records the matching web service address in
 * the same registry value that frmURL writes. Each radio button maps to a fixed address. For any
 * choice except Development the address is written directly. Development instead opens frmURL
 * prefilled with the local address, so the user can edit it before it is saved. The form closes
 * and disposes itself on either path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Brarania.DocumentManagement.Install.Helper
{
	/// <summary>
	/// Summary description for frmEnvironment.
	/// </summary>
	public class frmEnvironment : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox gpxEnvironment;
		private System.Windows.Forms.RadioButton rdoDevelopment;
		private System.Windows.Forms.RadioButton rdoUnit;
		private System.Windows.Forms.RadioButton rdoPCT;
		private System.Windows.Forms.RadioButton rdoSAT;
		private System.Windows.Forms.RadioButton rdoOCRT;
		private System.Windows.Forms.RadioButton rdoDataFix;
		private System.Windows.Forms.RadioButton rdoProduction;
		private System.Windows.Forms.Button cmdOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmEnvironment()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEnvironment));
			this.gpxEnvironment = new System.Windows.Forms.GroupBox();
			this.rdoProduction = new System.Windows.Forms.RadioButton();
			this.rdoDataFix = new System.Windows.Forms.RadioButton();
			this.rdoOCRT = new System.Windows.Forms.RadioButton();
			this.rdoSAT = new System.Windows.Forms.RadioButton();
			this.rdoPCT = new System.Windows.Forms.RadioButton();
			this.rdoUnit = new System.Windows.Forms.RadioButton();
			this.rdoDevelopment = new System.Windows.Forms.RadioButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.gpxEnvironment.SuspendLayout();
			this.SuspendLayout();
			// 
			// gpxEnvironment
			// 
			this.gpxEnvironment.Controls.Add(this.rdoProduction);
			this.gpxEnvironment.Controls.Add(this.rdoDataFix);
			this.gpxEnvironment.Controls.Add(this.rdoOCRT);
			this.gpxEnvironment.Controls.Add(this.rdoSAT);
			this.gpxEnvironment.Controls.Add(this.rdoPCT);
			this.gpxEnvironment.Controls.Add(this.rdoUnit);
			this.gpxEnvironment.Controls.Add(this.rdoDevelopment);
			this.gpxEnvironment.Location = new System.Drawing.Point(18, 11);
			this.gpxEnvironment.Name = "gpxEnvironment";
			this.gpxEnvironment.Size = new System.Drawing.Size(144, 189);
			this.gpxEnvironment.TabIndex = 0;
			this.gpxEnvironment.TabStop = false;
			this.gpxEnvironment.Text = "Select Environment";
			// 
			// rdoProduction
			// 
			this.rdoProduction.Location = new System.Drawing.Point(24, 160);
			this.rdoProduction.Name = "rdoProduction";
			this.rdoProduction.TabIndex = 6;
			this.rdoProduction.Text = "Production";
			// 
			// rdoDataFix
			// 
			this.rdoDataFix.Location = new System.Drawing.Point(24, 136);
			this.rdoDataFix.Name = "rdoDataFix";
			this.rdoDataFix.TabIndex = 5;
			this.rdoDataFix.Text = "DataFix";
			// 
			// rdoOCRT
			// 
			this.rdoOCRT.Location = new System.Drawing.Point(24, 112);
			this.rdoOCRT.Name = "rdoOCRT";
			this.rdoOCRT.TabIndex = 4;
			this.rdoOCRT.Text = "OCRT";
			// 
			// rdoSAT
			// 
			this.rdoSAT.Location = new System.Drawing.Point(24, 88);
			this.rdoSAT.Name = "rdoSAT";
			this.rdoSAT.TabIndex = 3;
			this.rdoSAT.Text = "SAT";
			// 
			// rdoPCT
			// 
			this.rdoPCT.Location = new System.Drawing.Point(24, 64);
			this.rdoPCT.Name = "rdoPCT";
			this.rdoPCT.TabIndex = 2;
			this.rdoPCT.Text = "PCT";
			// 
			// rdoUnit
			// 
			this.rdoUnit.Location = new System.Drawing.Point(24, 40);
			this.rdoUnit.Name = "rdoUnit";
			this.rdoUnit.TabIndex = 1;
			this.rdoUnit.Text = "Unit";
			// 
			// rdoDevelopment
			// 
			this.rdoDevelopment.Checked = true;
			this.rdoDevelopment.Location = new System.Drawing.Point(24, 16);
			this.rdoDevelopment.Name = "rdoDevelopment";
			this.rdoDevelopment.TabIndex = 0;
			this.rdoDevelopment.TabStop = true;
			this.rdoDevelopment.Text = "Development";
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(48, 212);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "&Ok";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// frmEnvironment
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(170, 247);
			this.ControlBox = false;
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.gpxEnvironment);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmEnvironment";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Testing Environment";
			this.gpxEnvironment.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			string url="";

			// The checks are separate ifs, but the radio buttons share one group, so only one is
			// checked and one assignment runs.
			if(rdoDevelopment.Checked)
			{
				url="http://localhost:90/DocumentManagement";
			}
			if(rdoUnit.Checked)
			{
				url="http://webservices.unit.docsvc.example/DocumentManagement";
			}
			if(rdoPCT.Checked)
			{
				url="http://webservices.pct.docsvc.example/DocumentManagement";
			}
			if(rdoSAT.Checked)
			{
				url="http://webservices.sat.docsvc.example/DocumentManagement";
			}
			if(rdoOCRT.Checked)
			{
				url="http://webservices.OCRT.docsvc.example/DocumentManagement";
			}
			// DataFix and Production assign the same address.
			if(rdoDataFix.Checked)
			{
				url="http://webservices.docsvc.example/DocumentManagement";
			}
			if(rdoProduction.Checked)
			{
				url="http://webservices.docsvc.example/DocumentManagement";
			}

			// Development skips the direct write, because the modal frmURL does the write itself
			// when its Ok succeeds.
			if(!rdoDevelopment.Checked)
			{
				RegistryKey oKey=Registry.LocalMachine.CreateSubKey("Software\\BraraNia\\OneSite\\DMS");
				oKey.SetValue("WebServiceURL",url);
				oKey.Close();
			}
			else
			{
				Brarania.DMG.Install.Helper.frmURL u=new Brarania.DMG.Install.Helper.frmURL();
				u.url=url;
				u.ShowDialog();
			}
			// On the Development path this runs only after frmURL has closed.
			this.Hide();
			this.Close();
			this.Dispose();
		}
	}
}
