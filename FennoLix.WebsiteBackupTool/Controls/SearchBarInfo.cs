/*
 * A one-line info strip with a search-results caption and a link back to the overview. Clicking
 * the link raises BackToOverview, and the designer texts are swapped for localized strings when
 * the control loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool.Controls
{
    public class SearchBarInfo : UserControl
    {
		private System.ComponentModel.IContainer components;
		private Label lblSearchInfos;
		private LinkLabel linkOverview;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblSearchInfos = new System.Windows.Forms.Label();
			this.linkOverview = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// lblSearchInfos
			// 
			this.lblSearchInfos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSearchInfos.Location = new System.Drawing.Point(3, 0);
			this.lblSearchInfos.Name = "lblSearchInfos";
			this.lblSearchInfos.Size = new System.Drawing.Size(101, 18);
			this.lblSearchInfos.TabIndex = 0;
			this.lblSearchInfos.Text = "Suchergebnisse:";
			this.lblSearchInfos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkOverview
			// 
			this.linkOverview.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.linkOverview.Location = new System.Drawing.Point(203, 0);
			this.linkOverview.Name = "linkOverview";
			this.linkOverview.Size = new System.Drawing.Size(100, 18);
			this.linkOverview.TabIndex = 1;
			this.linkOverview.TabStop = true;
			this.linkOverview.Text = "Zur Übersicht";
			this.linkOverview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkOverview.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOverview_LinkClicked);
			// 
			// SearchBarInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Controls.Add(this.linkOverview);
			this.Controls.Add(this.lblSearchInfos);
			this.Name = "SearchBarInfo";
			this.Size = new System.Drawing.Size(306, 18);
			this.Load += new System.EventHandler(this.SearchBarInfo_Load);
			this.ResumeLayout(false);
		}

		public event EventHandler BackToOverview;

        public SearchBarInfo()
        {
			this.InitializeComponent();
        }

		private void SearchBarInfo_Load(object sender, EventArgs e)
		{
			// This runs on Load, after InitializeComponent, so the localized texts replace the
			// German designer defaults.
			this.lblSearchInfos.Text = LocalizationELVAZO.SearchBarInfo_SearchResults;
			this.linkOverview.Text = LocalizationELVAZO.SearchBarInfo_BackToOverview;
		}

		private void linkOverview_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Nothing happens when no handler is subscribed; the sender passed on is this control.
			if (BackToOverview != null) BackToOverview(this, new EventArgs());
		}
    }
}
