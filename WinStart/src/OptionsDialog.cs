/*
 * Lets the user pick an interface language from a caller-supplied list of cultures and save the
 * choice. The constructor fills the combo box with each culture's display name, in list order. It
 * then preselects the entry whose Name equals the stored Language setting and replaces the
 * captions with localised strings from FileManager. OK writes the selected culture's Name back
 * through Options.SetSetting and returns DialogResult.OK. Cancel returns DialogResult.Cancel and
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using WinStartLibrary;

namespace WinStart
{
	/// <summary>
	/// Options dialog.
	/// </summary>
	public class OptionsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBxLanguage;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Kept in the same order as the combo box items, so a combo index is also an index into
		/// this list.
		/// </summary>
		private List<CultureInfo> languageCultures;
		
		public OptionsDialog(List<CultureInfo> languageCultureList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            Text = FileManager.ApplicationName + " Options";

			languageCultures=languageCultureList;
			foreach (CultureInfo ci in languageCultureList)
			{
				comboBxLanguage.Items.Add(ci.DisplayName);
			}

			string culture=Options.GetSetting(WinStartSetting.Language);
			// Falls back to the first culture when no Name matches the stored setting, and the
			// last match wins if several do. The list must not be empty, since an index is always
			// selected below.
			int languageIndex=0;
			foreach (CultureInfo ci in languageCultureList)
			{
				if (ci.Name == culture)
					languageIndex=languageCultureList.IndexOf(ci);
			}

			comboBxLanguage.SelectedIndex=languageIndex;

			// localise
			Text = FileManager.GetString("dlg_options");
			lblLanguage.Text=FileManager.GetString("dlg_language");
			btnOk.Text = FileManager.GetString("dlg_ok");
			btnCancel.Text = FileManager.GetString("dlg_close");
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
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.comboBxLanguage = new System.Windows.Forms.ComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(249, 109);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblLanguage);
			this.groupBox1.Controls.Add(this.comboBxLanguage);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 86);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// lblLanguage
			// 
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Location = new System.Drawing.Point(16, 36);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(58, 13);
			this.lblLanguage.TabIndex = 1;
			this.lblLanguage.Text = "Language:";
			// 
			// comboBxLanguage
			// 
			this.comboBxLanguage.FormattingEnabled = true;
			this.comboBxLanguage.Location = new System.Drawing.Point(80, 33);
			this.comboBxLanguage.Name = "comboBxLanguage";
			this.comboBxLanguage.Size = new System.Drawing.Size(213, 21);
			this.comboBxLanguage.TabIndex = 0;
			this.comboBxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBxLanguage_SelectedIndexChanged);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(168, 109);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "&OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// OptionsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(336, 144);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WinStart Options";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			Close();
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			ApplyOptions();
		}

		private void comboBxLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			ApplyOptions();
			DialogResult=DialogResult.OK;
			Close();
		}

		private void ApplyOptions()
		{
			// Relies on the shared ordering: selecting the third item stores
			// languageCultures[2].Name.
			if (comboBxLanguage.SelectedIndex>=0 && comboBxLanguage.SelectedIndex<languageCultures.Count)
				Options.SetSetting(WinStartSetting.Language,languageCultures[comboBxLanguage.SelectedIndex].Name);
		}
	}
}
