/*
 * A sizable tool window that is left out of the taskbar and whose only content is a multiline,
 * non-wrapping text box filling it. The form edits the text of whichever RENVAREXTextBox it was
 * last handed. Exceptions from construction, syncing and text copying are swallowed, so failures
 * leave the editor silently inert.
 */
using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
    /// <summary>
    /// A pop-up that mirrors one RENVAREXTextBox. Typing here copies the text into that box. Edits made
    /// in the box reach this editor only when SyncText is called again.
    /// </summary>
    internal class RENVAREXEditor : Form
    {
        internal System.Windows.Forms.TextBox txtEditor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal RENVAREXEditor()
        {
            //
            // Required for Windows Form Designer support
            //
            try
            {
                InitializeComponent();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
                GC.SuppressFinalize(this);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                this.txtEditor = new System.Windows.Forms.TextBox();
                this.SuspendLayout();
                //
                // txtEditor
                //
                this.txtEditor.Dock = System.Windows.Forms.DockStyle.Fill;
                this.txtEditor.Multiline = true;
                this.txtEditor.Name = "txtEditor";
                this.txtEditor.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                this.txtEditor.Size = new System.Drawing.Size(352, 64);
                this.txtEditor.TabIndex = 0;
                this.txtEditor.Text = "";
                this.txtEditor.WordWrap = false;
                this.txtEditor.TextChanged += new System.EventHandler(this.txtEditor_TextChanged);
                //
                // RENVAREXEditor
                //
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.ClientSize = new System.Drawing.Size(352, 64);
                this.Controls.AddRange(new System.Windows.Forms.Control[] { this.txtEditor });
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                this.Name = "RENVAREXEditor";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.Text = "Editor";
                this.ResumeLayout(false);
            }
            catch
            {
            }
        }

        #endregion

        internal void SyncText(System.Windows.Forms.Control pControl)
        {
            try
            {
                if (pControl is RENVAREXTextBox)
                {
                    // The target is stored before the text is copied. The TextChanged raised by
                    // the copy therefore writes the same text back into this new target. Other
                    // control types leave the previous target in place.
                    mTextBox = (RENVAREXTextBox)pControl;
                    txtEditor.Text = mTextBox.Text;
                }
            }
            catch
            {
                ;
            }
        }

        private void txtEditor_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Until SyncText accepts a box, typing changes only the editor itself.
                if (mTextBox != null)
                {
                    mTextBox.Text = txtEditor.Text;
                }
            }
            catch
            {
                ;
            }
        }

        private RENVAREXTextBox mTextBox;
    }
}
