/*
 * Lays out the GuiCollection form once its controls exist. ArrangeGUIComponents starts from a 40
 * by 40 minimum and calls CalculateFormDimensions. That method moves the tab control to the end of
 * the control list, lets each INBGControl place itself through SetLocation with shared by-ref
 * counters, and sizes the form within MaxWidth and MaxHeight. It then adds the Save, Close and
 * Rename buttons and sets the window style. GuiCollection must be assigned before
 * ArrangeGUIComponents is called, and errors go to pGuiComponent.setRunTimeErrorInfo.
 */
using System;
using System.Windows.Forms;

namespace XMLQuikBuilderLib
{
	public class RENVAREXFormBuilder
	{
        /// <summary>
        /// The form being arranged. If it is null, each method fails into its catch block and the
        /// layout is skipped, leaving only a reported error.
        /// </summary>
        internal NBGGUICollection	GuiCollection;
        private XMLGUIComponent pGuiComponent = null;

        public RENVAREXFormBuilder(XMLGUIComponent guiComponent)
        {
            pGuiComponent = guiComponent;
        }
        /// <summary>
        /// Anchors the tab control and each of its pages to all four edges so they stretch with the
        /// form. Nothing changes when there is no tab control.
        /// </summary>
        private void AnchorControls()
        {
            try
            {
                RENVAREXTabControl pTabControl = (RENVAREXTabControl)GuiCollection.GetChildTabControl();
                if (pTabControl != null)
                {
                    pTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
                    foreach (TabPage tabPg in pTabControl.Controls)
                    {
                        tabPg.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
                    }
                }
            }
            catch (Exception exp)
            {
                pGuiComponent.setRunTimeErrorInfo(exp.Message);
            }
        }
        internal void ArrangeGUIComponents()
        {
            try
            {
                int iDefaultWidth = 40;
                int iDefaultHeight = 40;
                CalculateFormDimensions(iDefaultWidth, iDefaultHeight);
            }
            catch (Exception exp)
            {
                pGuiComponent.setRunTimeErrorInfo(exp.Message);
            }
        }
        /// <summary>
        /// The counters are passed in a different order from the parameter names: PositionHeight
        /// acts as the row's Top, Top collects the bottom edge of a row's first control, and
        /// PositionWidth is the row tracker. With RENVAREXBase-style placement, the first control
        /// lands at (5,15) and leaves Left 142, Top 40 and ColumnStopCount 1; a second lands at
        /// (142,15) and leaves Left 279.
        /// </summary>
        private void CalculateFormDimensions(int FormWidth, int FormHeight)
        {
            try
            {
                int PositionHeight = 15;
                int PositionWidth = 15;
                int Left = 5;
                int LeftReset = Left;
                int Top = 5;
                //Text colums positioning
                int ColumnStopCount = 0;
                RENVAREXTabControl mtabControl = GuiCollection.GetChildTabControl();
                if (mtabControl != null)
                    GuiCollection.Controls.SetChildIndex(mtabControl, GuiCollection.Controls.Count - 1);
                //Loop thru all controls in the panel to position them
                foreach (Control pControl in GuiCollection.Controls)
                {
                    // Controls that do not implement INBGControl keep their current position.
                    if (pControl is INBGControl)
                    {
                        INBGControl pRENVAREXControl = (INBGControl)pControl;
                        if (pRENVAREXControl != null)
                        {
                            if (pRENVAREXControl is RENVAREXTabControl)
                            {
                                //Re-adjust the tab cintrol position
                                RENVAREXTabControl mtabCntl = (RENVAREXTabControl)pRENVAREXControl;
                                // The tab control's SetLocation also receives LeftReset, the left
                                // margin a new row starts from.
                                mtabCntl.SetLocation(ref Left, ref PositionHeight, ref Top, ref PositionWidth, ref LeftReset, ref ColumnStopCount);
                            }
                            else
                            {
                                pRENVAREXControl.SetLocation(ref Left, ref PositionHeight, ref Top, ref PositionWidth, ref ColumnStopCount);
                            }
                        }
                    }
                }
                {
                    //Reset the form width and height as per the controls position
                    int iFormWidth = Math.Min(Left, pGuiComponent.MaxWidth);
                    int iFormHeight = Math.Min(Top, pGuiComponent.MaxHeight);
                    if (iFormWidth > FormWidth)
                    {
                        FormWidth = iFormWidth;
                    };
                    // Only the height gets an extra 20 when it replaces the default; for example,
                    // Top 100 gives 120.
                    if (iFormHeight > FormHeight)
                    {
                        FormHeight = iFormHeight + 20;
                    };
                    if (ColumnStopCount >= pGuiComponent.NoOfTotalColumns)
                    {
                        Left = LeftReset;
                        PositionHeight = PositionWidth;
                        ColumnStopCount = 0;
                    }
                    // The size is set before the buttons are added because InsertControlButtons
                    // positions them from the form's current Width and Height.
                    GuiCollection.Width = FormWidth + 20;
                    GuiCollection.Height = FormHeight + 20;
                    //InsertControlButtons now
                    InsertControlButtons();
                    // Overwrites the extra 15 added in InsertControlButtons and leaves room for
                    // twice the status bar height below the content.
                    GuiCollection.Height = FormHeight + (2 * GuiCollection.StatusBar.Height) + 20;
                    GuiCollection.statusBarPanelInfo.Width = GuiCollection.Width;
                    GuiCollection.StartPosition = FormStartPosition.CenterScreen;
                    GuiCollection.ShowInTaskbar = false;
                    GuiCollection.MinimizeBox = false;
                    GuiCollection.MaximizeBox = false;
                    GuiCollection.FormBorderStyle = FormBorderStyle.Fixed3D;
                    // String.Compare is case-sensitive, so only a status of exactly Evaluation
                    // adds the suffix. A null status compares as less and is ignored.
                    if (String.Compare(pGuiComponent.mLicenceStatus, "Evaluation") == 0)
                    {
                        GuiCollection.lblLicenseStatus.Text = GuiCollection.lblLicenseStatus.Text + " - " + pGuiComponent.mLicenceStatus;
                    }
                    if (!pGuiComponent.TextEditor)
                    {
                        //if edit button is disabled
                        GuiCollection.cmdEditor.Visible = false;
                    }
                }
            }
            catch (Exception exp)
            {
                pGuiComponent.setRunTimeErrorInfo(exp.Message);
            }
        }
        /// <summary>
        /// Each call adds three new buttons, placed two button heights above the bottom edge and
        /// grouped around the centre. Close starts at Width/2, Save ends 10 pixels left of it, and
        /// Rename starts 10 pixels after Close ends. Example with Width 300 and 75-pixel buttons:
        /// Save at 65, Close at 150, Rename at 235.
        /// </summary>
        private void InsertControlButtons()
        {
            try
            {
                //Add the buttons Save, Close and Rename
                RENVAREXButton cmdSave = new RENVAREXButton(pGuiComponent, GuiCollection);
                RENVAREXButton cmdClose = new RENVAREXButton(pGuiComponent, GuiCollection);
                RENVAREXButton cmdRename = new RENVAREXButton(pGuiComponent, GuiCollection);
                cmdSave.ForeColor = System.Drawing.Color.Black;
                cmdClose.ForeColor = System.Drawing.Color.Black;
                cmdRename.ForeColor = System.Drawing.Color.Black;
                cmdSave.Name = "cmdSave";
                cmdSave.Text = "Save";
                GuiCollection.Controls.Add(cmdSave);
                cmdClose.Name = "cmdClose";
                cmdClose.Text = "Close";
                GuiCollection.Controls.Add(cmdClose);
                cmdRename.Name = "cmdRenameXml";
                cmdRename.Text = "Rename";
                cmdRename.Width = 75;
                GuiCollection.Controls.Add(cmdRename);
                //Readjust the form height
                GuiCollection.Height = GuiCollection.Height + 15;
                cmdSave.Top = GuiCollection.Height - (2 * cmdSave.Height);
                cmdSave.Left = (GuiCollection.Width / 2) - cmdSave.Width - 10;
                cmdClose.Top = GuiCollection.Height - (2 * cmdClose.Height);
                cmdClose.Left = GuiCollection.Width / 2;
                cmdRename.Top = GuiCollection.Height - (2 * cmdRename.Height);
                cmdRename.Left = (GuiCollection.Width / 2) + cmdClose.Width + 10;
                cmdSave.BringToFront();
                cmdClose.BringToFront();
                cmdRename.BringToFront();
                //check configuration setting to enable or disable the rename button
                cmdRename.Visible = pGuiComponent.RenameButton;
            }
            catch (Exception exp)
            {
                pGuiComponent.setRunTimeErrorInfo(exp.Message);
            }
        }
	}
}
