/*
 * Always-on-top window showing the two RTSP camera feeds side by side, front on the left and rear
 * on the right, placed at the right edge of the primary screen. DMG.captureImage, MinPlayer and
 * ResPlayer find it in Application.OpenForms by the Name "Form1", and DMG reads frames from its
 * public front and rear players, so that name and those fields must stay.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WebEye.Controls.WinForms.StreamPlayerControl;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;

using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.IO.Ports;
using System.Management;

namespace RenreNia
{
    public class Form1 : Form
    {
        /// <summary>
        /// Public so that DMG can pull frames from them.
        /// </summary>
        public StreamPlayerControl rear,front;
        public Form1(string rtsp1,  string rtsp2)
        {
            InitializeComponent();
           
            front.StartPlay(new Uri(rtsp1));
            rear.StartPlay(new Uri(rtsp2));
            this.TopMost = true;
            // Aligns the right edge with the screen's right edge and centres vertically; a
            // 1080-pixel screen and a 300-pixel form give Y 390.
            this.Location = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.X + Screen.PrimaryScreen.Bounds.Right - this.Width, Screen.PrimaryScreen.Bounds.Y + (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
            this.StartPosition = FormStartPosition.Manual;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }
        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        private void Form1_Load(object sender, EventArgs e)
        {

        }
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rear = new WebEye.Controls.WinForms.StreamPlayerControl.StreamPlayerControl();
            this.front = new WebEye.Controls.WinForms.StreamPlayerControl.StreamPlayerControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rear
            // 
            this.rear.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rear.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rear.Location = new System.Drawing.Point(4, 51);
            this.rear.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rear.Name = "rear";
            this.rear.Size = new System.Drawing.Size(256, 209);
            this.rear.TabIndex = 3;
            // 
            // front
            // 
            this.front.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.front.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.front.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.front.Location = new System.Drawing.Point(8, 49);
            this.front.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.front.Name = "front";
            this.front.Size = new System.Drawing.Size(253, 209);
            this.front.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(51, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 37);
            this.label1.TabIndex = 4;
            this.label1.Text = "Camera 1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(37, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 37);
            this.label2.TabIndex = 5;
            this.label2.Text = "Camera 2";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(2, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.front);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.rear);
            this.splitContainer1.Size = new System.Drawing.Size(539, 271);
            this.splitContainer1.SplitterDistance = 266;
            this.splitContainer1.SplitterWidth = 6;
            this.splitContainer1.TabIndex = 6;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 267);
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WeighbridgePI Cameras";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private SplitContainer splitContainer1;
    }
}
