/*
 * Main designer window that hosts one current document panel at a time and routes File menu and
 * toolbar commands to it. Toolbar clicks are turned into menu clicks. Each menu handler wraps a
 * Do…Command method between StartProcess and StopProcess and shows an error dialog on failure. New
 * and Open close the current panel before attaching the one their dialog builds. AddFormPanel and
 * RemoveFormPanel merge and unmerge the panel's menu items and toolbar buttons. The FormPanel
 * setter keeps the Save, Print and Close items enabled only while a panel is attached, and closing
 * or exiting asks every attached panel to close first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using Evnevia.AppSettingConfiguration;
using Evnevia.About.Form;
using Evnevia.UI.Controls.MsgDialog;

namespace Evnevia.Designer
{
	/// <summary>
	/// Summary description for DWinForm.
	/// </summary>
	public class DWinForm : System.Windows.Forms.Form
	{			
		public const int FirstAdditionToolBarButtonIndex = 5;
		public const int SecondAdditionToolBarButtonIndex = 6;
		public const int ThirdAdditionToolBarButtonIndex = 7;

		public const int ShiftToolBarButtonImageIndex	= 2;

		public Evnevia.UI.Controls.EMenus.EMainMenu mainMenu;
		public System.Windows.Forms.ToolBar toolBar;
		public System.Windows.Forms.ImageList imageListToolBar;

		public Evnevia.UI.Controls.EMenus.EMenuItemHeader menuItemFile;
		public System.Windows.Forms.ToolBarButton toolBarButtonNew;
		public System.Windows.Forms.ToolBarButton toolBarButtonOpen;
		public System.Windows.Forms.ToolBarButton toolBarButtonSave;
		public System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemNew;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemOpen;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItem1;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemClose;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItem2;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemSave;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemSaveAs;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItem3;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemPrint;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItem4;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemExit;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItem5;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemAbout;

		private System.Windows.Forms.Panel panel;
		public Evnevia.UI.Controls.EMenus.EMenuItemHeader menuItemConfig;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemDel;
		public System.Windows.Forms.ToolBarButton toolBarButton1;
		public System.Windows.Forms.ToolBarButton toolBarButtonPrintPreview;
		public Evnevia.UI.Controls.EMenus.EMenuItem menuItemPrintPreview;
		public System.Windows.Forms.ToolBarButton toolBarButton2;
		public System.Windows.Forms.ToolTip tpCtl;
		
		/// <summary>
		/// The current document panel, or null when none is open; assign it through the FormPanel
		/// property so the menu and toolbar state follows.
		/// </summary>
		private FormPanel formPanel = null;
		/// <summary>
		/// Base window title that DoCloseCommand and CheckOpenedPanel restore after a panel closes;
		/// empty until Header is set.
		/// </summary>
		private string strHeader = string.Empty;


		#region Variable section

		/// <summary>
		/// Logger named after the declaring type; DoAboutCommand writes to it and LoggerObject
		/// exposes it to other code.
		/// </summary>
		protected log4net.ILog iLog = log4net.LogManager.GetLogger(
			System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set by DoExitCommand once every panel has agreed to close, so DWinForm_Closing does not
		/// ask the panels a second time.
		/// </summary>
		private bool exitCloseFlag = false;

		#endregion

		public DWinForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

			#region Logger Object property
		public log4net.ILog LoggerObject
		{
			get{ return this.iLog; }
		}

		#endregion Logger Object property

		#region Dispose
		/// <summary>
		/// Releases the designer components, then the document panel and the fill panel; errors
		/// while disposing the two panels are swallowed so base.Dispose still runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();

				try
				{
					if (this.formPanel != null)
					{
						this.formPanel.Dispose();
						this.formPanel = null;
					}

					if (this.panel != null)
					{
						this.panel.Dispose();
						this.panel = null;
					}
				}
				catch {}
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the File and Configuration menus and the toolbar. The fill panel docks inside a
		/// 32-pixel top padding, leaving room for the 28-pixel toolbar, which is not docked and
		/// sits at 0,0.
		/// </summary>
		private void InitializeComponent()
		{	
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DWinForm));
			this.mainMenu = new Evnevia.UI.Controls.EMenus.EMainMenu();
			this.menuItemFile = new Evnevia.UI.Controls.EMenus.EMenuItemHeader();
			this.menuItemNew = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemOpen = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItem1 = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemDel = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemClose = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItem2 = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemSave = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemSaveAs = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItem3 = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemPrintPreview = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemPrint = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItem4 = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemAbout = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItem5 = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemExit = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemConfig = new Evnevia.UI.Controls.EMenus.EMenuItemHeader();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.toolBarButtonNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrintPreview = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.panel = new System.Windows.Forms.Panel();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemConfig});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Id = "";
			this.menuItemFile.Image = null;
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemNew,
																						  this.menuItemOpen,
																						  this.menuItem1,
																						  this.menuItemDel,
																						  this.menuItemClose,
																						  this.menuItem2,
																						  this.menuItemSave,
																						  this.menuItemSaveAs,
																						  this.menuItem3,
																						  this.menuItemPrintPreview,
																						  this.menuItemPrint,
																						  this.menuItem4,
																						  this.menuItemAbout,
																						  this.menuItem5,
																						  this.menuItemExit});
			this.menuItemFile.ShortCutText = "";
			this.menuItemFile.Text = "&File";
			// 
			// menuItemNew
			// 
			this.menuItemNew.Id = "";
			this.menuItemNew.Image = ((System.Drawing.Bitmap)(resources.GetObject("menuItemNew.Image")));
			this.menuItemNew.Index = 0;
			this.menuItemNew.OwnerDraw = true;
			this.menuItemNew.ShortCutText = "";
			this.menuItemNew.Text = "&New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// menuItemOpen
			// 
			this.menuItemOpen.Id = "";
			this.menuItemOpen.Image = ((System.Drawing.Bitmap)(resources.GetObject("menuItemOpen.Image")));
			this.menuItemOpen.Index = 1;
			this.menuItemOpen.OwnerDraw = true;
			this.menuItemOpen.ShortCutText = "";
			this.menuItemOpen.Text = "&Open";
			this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Id = "";
			this.menuItem1.Image = null;
			this.menuItem1.Index = 2;
			this.menuItem1.OwnerDraw = true;
			this.menuItem1.ShortCutText = "";
			this.menuItem1.Text = "-";
			// 
			// menuItemDel
			// 
			this.menuItemDel.Enabled = false;
			this.menuItemDel.Id = "";
			this.menuItemDel.Image = null;
			this.menuItemDel.Index = 3;
			this.menuItemDel.OwnerDraw = true;
			this.menuItemDel.ShortCutText = "";
			this.menuItemDel.Text = "&Delete";
			this.menuItemDel.Click += new System.EventHandler(this.menuItemDel_Click);
			// 
			// menuItemClose
			// 
			this.menuItemClose.Id = "";
			this.menuItemClose.Image = null;
			this.menuItemClose.Index = 4;
			this.menuItemClose.OwnerDraw = true;
			this.menuItemClose.ShortCutText = "";
			this.menuItemClose.Text = "&Close";
			this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Id = "";
			this.menuItem2.Image = null;
			this.menuItem2.Index = 5;
			this.menuItem2.OwnerDraw = true;
			this.menuItem2.ShortCutText = "";
			this.menuItem2.Text = "-";
			// 
			// menuItemSave
			// 
			this.menuItemSave.Id = "";
			this.menuItemSave.Image = ((System.Drawing.Bitmap)(resources.GetObject("menuItemSave.Image")));
			this.menuItemSave.Index = 6;
			this.menuItemSave.OwnerDraw = true;
			this.menuItemSave.ShortCutText = "";
			this.menuItemSave.Text = "&Save";
			this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
			// 
			// menuItemSaveAs
			// 
			this.menuItemSaveAs.Id = "";
			this.menuItemSaveAs.Image = null;
			this.menuItemSaveAs.Index = 7;
			this.menuItemSaveAs.OwnerDraw = true;
			this.menuItemSaveAs.ShortCutText = "";
			this.menuItemSaveAs.Text = "Save &As";
			this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Id = "";
			this.menuItem3.Image = null;
			this.menuItem3.Index = 8;
			this.menuItem3.OwnerDraw = true;
			this.menuItem3.ShortCutText = "";
			this.menuItem3.Text = "-";
			// 
			// menuItemPrintPreview
			// 
			this.menuItemPrintPreview.Id = "";
			this.menuItemPrintPreview.Image = ((System.Drawing.Bitmap)(resources.GetObject("menuItemPrintPreview.Image")));
			this.menuItemPrintPreview.Index = 9;
			this.menuItemPrintPreview.OwnerDraw = true;
			this.menuItemPrintPreview.ShortCutText = "";
			this.menuItemPrintPreview.Text = "Print Preview";
			this.menuItemPrintPreview.Click += new System.EventHandler(this.menuItemPrintPreview_Click);
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.Id = "";
			this.menuItemPrint.Image = ((System.Drawing.Bitmap)(resources.GetObject("menuItemPrint.Image")));
			this.menuItemPrint.Index = 10;
			this.menuItemPrint.OwnerDraw = true;
			this.menuItemPrint.ShortCutText = "";
			this.menuItemPrint.Text = "&Print";
			this.menuItemPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Id = "";
			this.menuItem4.Image = null;
			this.menuItem4.Index = 11;
			this.menuItem4.OwnerDraw = true;
			this.menuItem4.ShortCutText = "";
			this.menuItem4.Text = "-";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Id = "";
			this.menuItemAbout.Image = null;
			this.menuItemAbout.Index = 12;
			this.menuItemAbout.OwnerDraw = true;
			this.menuItemAbout.ShortCutText = "";
			this.menuItemAbout.Text = "A&bout";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Id = "";
			this.menuItem5.Image = null;
			this.menuItem5.Index = 13;
			this.menuItem5.OwnerDraw = true;
			this.menuItem5.ShortCutText = "";
			this.menuItem5.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Id = "";
			this.menuItemExit.Image = null;
			this.menuItemExit.Index = 14;
			this.menuItemExit.OwnerDraw = true;
			this.menuItemExit.ShortCutText = "";
			this.menuItemExit.Text = "&Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemConfig
			// 
			this.menuItemConfig.Id = "";
			this.menuItemConfig.Image = null;
			this.menuItemConfig.Index = 1;
			this.menuItemConfig.ShortCutText = "";
			this.menuItemConfig.Text = "C&onfiguration";
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageListToolBar;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(1024, 28);
			this.toolBar.TabIndex = 0;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarButtonNew
			// 
			this.toolBarButtonNew.ImageIndex = 0;
			// 
			// toolBarButtonOpen
			// 
			this.toolBarButtonOpen.ImageIndex = 1;
			// 
			// toolBarButtonSave
			// 
			this.toolBarButtonSave.ImageIndex = 2;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 3;
			// 
			// toolBarButtonPrintPreview
			// 
			this.toolBarButtonPrintPreview.ImageIndex = 4;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// panel
			// 
			this.panel.BackColor = System.Drawing.Color.White;
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 32);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(1016, 656);
			this.panel.TabIndex = 2;
			// 
			// DWinForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(1016, 688);
			this.Controls.Add(this.panel);
			this.Controls.Add(this.toolBar);
			this.DockPadding.Top = 32;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "DWinForm";
			this.Text = "DWinForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DWinForm_Closing);
			this.Load += new System.EventHandler(this.DWinForm_Load);
			this.Closed += new System.EventHandler(this.DWinForm_Closed);
			this.Activated += new System.EventHandler(this.DWinForm_Activated);
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.toolBarButtonNew,
																					   this.toolBarButtonOpen,
																					   this.toolBarButtonSave,
																					   this.toolBarButton1,
																					   this.toolBarButtonPrint,
																					   this.toolBarButtonPrintPreview,
																					   this.toolBarButton2});
			this.ResumeLayout(false);

		}
		#endregion End - Windows Form Designer generated code
	
		#region ToolBar & Menu Action
		/// <summary>
		/// Each built-in button is mapped to its menu item through PerformClick, so it gets the
		/// same busy cursor and error handling as the menu. Any other button, including separators
		/// and the buttons a panel added through AddToolBarButtons, is passed to the current panel,
		/// if there is one.
		/// </summary>
		public virtual void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button.Equals(this.toolBarButtonNew))
				this.menuItemNew.PerformClick();
			else if (e.Button.Equals(this.toolBarButtonOpen))
				this.menuItemOpen.PerformClick();
			else if (e.Button.Equals(this.toolBarButtonSave))
				this.menuItemSave.PerformClick();
			else if (e.Button.Equals(this.toolBarButtonPrint))
				this.menuItemPrint.PerformClick();
			else if (e.Button.Equals(this.toolBarButtonPrintPreview))
				this.menuItemPrintPreview.PerformClick();
			else if (this.FormPanel != null)
				this.FormPanel.HandleAdditionToolBarButtonClick(e);
		}

		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			try
			{

				// StopProcess is called on both the normal and the exception path, so the menu is
				// re-enabled and the cursor reset either way.
				this.StartProcess();

				DoNewCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		private void menuItemOpen_Click(object sender, System.EventArgs e)
		{
			try
			{

				this.StartProcess();

				DoOpenCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		private void menuItemDel_Click(object sender, System.EventArgs e)
		{
			// Unlike the other handlers, this runs without StartProcess/StopProcess and without an
			// error dialog.
			DoDeleteCommand();
		}
		private void menuItemClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.StartProcess();

				DoCloseCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                // This handler shows only the exception message, where the others show the traced
                // message.
                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, ex.Message.ToString());
			}
		}

		private void menuItemSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.StartProcess();

				DoSaveCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		private void menuItemSaveAs_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.StartProcess();

				DoSaveAsCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		private void menuItemPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.StartProcess();

				DoPrintCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		private void menuItemPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.StartProcess();

				DoPrintPreviewCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.StartProcess();

				DoExitCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.StartProcess();

				DoAboutCommand();

				this.StopProcess();
			}
			catch (System.Exception ex)
			{
				this.StopProcess();

                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		#endregion ToolBar & Menu Action

		#region Basic Command

		/// <summary>
		/// The New command needs a subclass that overrides GetNewProgramDialogBox, because
		/// ShowDialog is called on its result. Cancelling the dialog leaves the current panel
		/// untouched.
		/// </summary>
		public virtual void DoNewCommand()
		{
			ProgramDialogBox programDialogBox = GetNewProgramDialogBox();

			if (programDialogBox.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Attempt to close the currently active session before
					//   showing the new one.
					DialogResult result = DoCloseCommand();

					// Cancel current closing session
					if (result == DialogResult.Cancel)
						return;

					// The AppStarting cursor, the repaint and DoEvents let the window redraw after
					// the old panel is removed and before the new one is built.
					this.Cursor = Cursors.AppStarting;
					this.Invalidate();
					System.Windows.Forms.Application.DoEvents();

					// Show the new session
					FormPanel newFormPanel = programDialogBox.GetFormPanel();

					try
					{
						programDialogBox.Dispose();
					}
					catch{}
					finally
					{
						programDialogBox = null;
					}

					if (newFormPanel != null)
					{
						AddFormPanel(newFormPanel);

						// A new panel takes its title from GetInitialHeader, while Open uses
						// GetHeader.
						this.Text = newFormPanel.GetInitialHeader();
					}
				}
				catch ( System.Exception ex)
				{
					Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, ex.Message.ToString());
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Follows the same steps as DoNewCommand with the Open dialog. After a successful open it
		/// also enables Delete, which DoCloseCommand disables again.
		/// </summary>
		public virtual void DoOpenCommand()
		{
			ProgramDialogBox programDialogBox = GetOpenProgramDialogBox();

			if (programDialogBox.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Attempt to close the currently active session before
					//   showing the new one.
					DialogResult result = DoCloseCommand();

					// Cancel current closing session
					if (result == DialogResult.Cancel)
						return;

					this.Cursor = Cursors.AppStarting;
					this.Invalidate();
					System.Windows.Forms.Application.DoEvents();

					// Show the new session
					FormPanel newFormPanel = programDialogBox.GetFormPanel();

					try
					{
						programDialogBox.Dispose();
					}
					catch{}
					finally
					{
						programDialogBox = null;
					}

					if (newFormPanel != null)
					{
						AddFormPanel(newFormPanel);

						this.Text = newFormPanel.GetHeader();
						this.menuItemDel.Enabled = true;

						this.Invalidate();
					}
				}
				catch ( System.Exception ex)
				{
					Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
				}
				finally
				{
					this.Cursor = Cursors.Default;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// The title is read again after saving, so it shows whatever header the panel reports once
		/// the save is done.
		/// </summary>
		public virtual void DoSaveCommand()
		{
			if (this.formPanel != null)
			{
				formPanel.DoSaveCommand();

				this.Text = formPanel.GetHeader();

				this.Invalidate();
			}
		}

		/// <summary>
		/// Same as DoSaveCommand, but the panel runs its Save As flow before the title is
		/// refreshed.
		/// </summary>
		public virtual void DoSaveAsCommand()
		{
			if (this.formPanel != null)
			{
				formPanel.DoSaveAsCommand();

				this.Text = formPanel.GetHeader();

				this.Invalidate();
			}
		}

		public virtual void DoPrintCommand()
		{
			if (this.formPanel != null)
			{
				formPanel.DoPrintCommand();
			}
		}

		public virtual void DoPrintPreviewCommand()
		{
			if (this.formPanel != null)
			{
				formPanel.DoPrintPreviewCommand();
			}
		}

		public virtual void DoDeleteCommand()
		{
			if (this.formPanel != null)
			{
				this.formPanel.DoDeleteCommand();
			}
		}

		/// <summary>
		/// Returns No when no panel is open. Returns Cancel, with the panel still attached, when
		/// the panel refuses to close. Otherwise it returns the panel's answer after restoring the
		/// base title, disabling Delete and removing the panel.
		/// </summary>
		public virtual System.Windows.Forms.DialogResult DoCloseCommand()
		{
			System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.No;

			if (this.formPanel != null)
			{
				result = formPanel.DoCloseCommand();

				if (result == System.Windows.Forms.DialogResult.Cancel) return result;

				this.Text = this.Header;
				this.menuItemDel.Enabled = false;

				RemoveFormPanel(formPanel);
			}

			return result;
		}

		/// <summary>
		/// The flag is cleared first, so a cancelled exit leaves DWinForm_Closing checking panels
		/// as usual. Only when every panel closes does it set the flag, exit the message loops and
		/// end the process tree.
		/// </summary>
		public virtual void DoExitCommand()
		{
			this.exitCloseFlag = false;

			if (CheckOpenedPanel())
			{
				this.exitCloseFlag = true;

				System.Windows.Forms.Application.Exit();

				KillItSelfApplication();
			}

		}

		/// <summary>
		/// Product name, version and language captions all come from the AppConfigSetting instance.
		/// Any failure is logged with this method's name and then shown.
		/// </summary>
		public virtual void DoAboutCommand()
		{
			try
			{
				
				EvneviaAbout aboutDialog = new EvneviaAbout();
				AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
				aboutDialog.AboutProductName = appConfigSetting.ApplicationDisplayName;
				aboutDialog.AboutProductVersion = appConfigSetting.ApplicationVersion;
				aboutDialog.ShowAboutForm(
                    this, 
                    appConfigSetting.LanguageCaptionDataTable
					, appConfigSetting.LanguageCode
					, appConfigSetting.LanguageCaptionFile
					);
			}
			catch (System.Exception ex)
			{
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(this.iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);

				Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this,Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		#endregion Basic Command

		#region Helper Method

		/// <summary>
		///		Load a dialog box for acquiring the information for new FormPanel
		/// </summary>
		/// <remarks>
		///		This method can be overrided.
		///		Thus user can customized a new loading dialog box
		/// </remarks>
		public virtual ProgramDialogBox GetNewProgramDialogBox()
		{
			// DoNewCommand calls ShowDialog on this result, so an override must return a dialog
			// for New to work.
			return null;
		}

		/// <summary>
		///		Load a dialog box for acquiring the information for open FormPanel
		/// </summary>
		/// <remarks>
		///		This method can be overrided.
		///		Thus user can customized a new loading dialog box
		/// </remarks>
		public virtual ProgramDialogBox GetOpenProgramDialogBox()
		{
			// DoOpenCommand calls ShowDialog on this result, so an override must return a dialog
			// for Open to work.
			return null;
		}

		/// <summary>
		/// The restart notice is shown only while a document panel is open.
		/// </summary>
		public void CallConfigurationInfomationDialog()
		{
			if (this.formPanel != null)
				InformationDialog.Show("Please exit and re-start the appplication in order to let the new setting be effective.");
		}

		/// <summary>
		/// Setting FormPanel first enables Save, Print and Close. BringToFront places the panel
		/// above the fill panel. The panel's header menu items and toolbar buttons are then merged
		/// into this window's menu and toolbar. A null argument does nothing.
		/// </summary>
		public void AddFormPanel(FormPanel formPanel)
		{
			if (formPanel != null)
			{
				this.FormPanel = formPanel;

				this.Controls.Add(formPanel);
				this.FormPanel.BringToFront();
				this.FormPanel.Focus();
				formPanel.Parent = this;

				foreach (Evnevia.UI.Controls.EMenus.EMenuItem menuItem in formPanel.HeaderMenuItems)
					this.mainMenu.ChildMenuItems.Add(menuItem);

				this.FormPanel.AddToolBarButtons(this.toolBar);

				this.Invalidate();
			}
		}

		/// <summary>
		/// Undoes AddFormPanel: unmerges the menu items and toolbar buttons, detaches the control
		/// and clears FormPanel, which disables the document items. Errors while disposing the
		/// panel are ignored; any other failure is shown in a dialog.
		/// </summary>
		public void RemoveFormPanel(FormPanel formPanel)
		{
			if (formPanel != null)
			{
				try
				{
					foreach (Evnevia.UI.Controls.EMenus.EMenuItem menuItem in formPanel.HeaderMenuItems)
						this.mainMenu.ChildMenuItems.Remove(menuItem);

					this.FormPanel.RemoveToolBarButtons(this.toolBar);

					this.Controls.Remove(formPanel);
					this.FormPanel = null;

					try
					{
						formPanel.Dispose();
					}
					catch{}

					formPanel    = null;
					

					this.Invalidate();
					this.Focus();
				}
				catch (System.Exception ex)
				{
					Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
				}
			}
		}

		/// <summary>
		/// Disables the main menu through StopWork and shows a wait cursor; every caller pairs it
		/// with StopProcess.
		/// </summary>
		public void StartProcess()
		{
			this.mainMenu.StopWork();			
			this.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Re-enables the main menu and restores the default cursor, reversing StartProcess.
		/// </summary>
		public void StopProcess()
		{
			this.mainMenu.StartWork();			
			this.Cursor = Cursors.Default;		
		}

		#endregion Helper Method

		#region Private member

		/// <summary>
		/// Switches only the document-dependent menu items and toolbar buttons; New, Open, About
		/// and Exit stay enabled.
		/// </summary>
		private void SetMainMenu(bool bShow)
		{
			this.menuItemClose.Enabled				= bShow;

			this.menuItemPrint.Enabled						= bShow;
			this.menuItemPrintPreview.Enabled				= bShow;
			this.menuItemSave.Enabled						= bShow;
			this.menuItemSaveAs.Enabled						= bShow;

			this.toolBarButtonPrint.Enabled					= bShow;
			this.toolBarButtonPrintPreview.Enabled			= bShow;
			this.toolBarButtonSave.Enabled					= bShow;

			this.Invalidate();		
		}

		#endregion Private member

		#region Event
		/// <summary>
		/// No panel is open at start, so the document items begin disabled before the toolbar
		/// images are loaded.
		/// </summary>
		private void DWinForm_Load(object sender, System.EventArgs e)
		{
			SetMainMenu(false);

			// Construct the ToolBar Button
			ConstructToolBarButtons();
		}

		/// <summary>
		/// Ends the current process and its child processes by process id; any failure is ignored.
		/// </summary>
		private void KillItSelfApplication()
		{
			try
			{
                Common.SystemHelper.ProcessTerminateTool.KillProcessTree(System.Diagnostics.Process.GetCurrentProcess().Id);
			}catch{}
		}

		/// <summary>
		/// After the window closes, the message loops are exited and the process tree is ended, as
		/// DoExitCommand also does.
		/// </summary>
		private void DWinForm_Closed(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Application.Exit();

			KillItSelfApplication();
		}

		/// <summary>
		/// Unless DoExitCommand has already closed every panel, each panel is asked to close here,
		/// and one refusal keeps the window open. An exception also keeps the window open after the
		/// error is shown.
		/// </summary>
		private void DWinForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (!this.exitCloseFlag)
					if (!CheckOpenedPanel()) e.Cancel = true;
			}
			catch (System.Exception ex)
			{
				Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));

				e.Cancel = true;
			}
		}

		/// <summary>
		/// Returns true when there is no panel or every panel agreed to close. It stops at the
		/// first Cancel, and panels closed before that one stay removed. Each panel is focused and
		/// brought to front so the user can see which document is being asked about.
		/// </summary>
		private bool CheckOpenedPanel()
		{
			bool flag = true;

			FormPanel formPanel;
			DialogResult result;

			foreach(Control ctl in this.Controls)
			{
				// Every document panel is asked, deeper subclasses (the dissemination and mapper
				// editors) included.
				if (ctl is FormPanel)
				{
					formPanel = (FormPanel) ctl;
					formPanel.Focus();
					formPanel.BringToFront();

					// The Cancel answer is checked before anything is removed, so a refusing panel
					// stays attached.
					result = formPanel.DoCloseCommand();

					if (result == DialogResult.Cancel)
					{
						flag = false;
						break;
					}

					this.Text = this.Header;
					this.menuItemDel.Enabled = false;

					RemoveFormPanel(formPanel);
				}
			}

			return flag;
		}

		/// <summary>
		/// Repaints and refocuses the window each time it is activated.
		/// </summary>
		private void DWinForm_Activated(object sender, System.EventArgs e)
		{
			this.Invalidate();
			this.Focus();
		}
		#endregion Event

		#region Property
		/// <summary>
		/// Setting a panel enables the document items and setting null disables them. AddFormPanel,
		/// RemoveFormPanel and the menu state all depend on this setter.
		/// </summary>
		public FormPanel FormPanel
		{
			get {return this.formPanel;}
			set 
			{
				this.formPanel = value;

				if (value == null) 
					SetMainMenu(false);
				else
					SetMainMenu(true);
			}
		}

		public string Header
		{
			get { return this.strHeader; }
			set { this.strHeader = value; }
		}

		#endregion Property

		#region Protected Method
		/// <summary>
		/// Images are added in the order New, Open, Save, Print, Print Preview, matching the
		/// ImageIndex values 0 to 4 set in InitializeComponent. A missing resource is skipped, so
		/// each later image moves up one index.
		/// </summary>
		protected void ConstructToolBarButtons()
		{
			System.IO.Stream stream = null;
			this.imageListToolBar.Images.Clear();

			stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.Designer.newfile.ico");
			if( stream != null )
				this.imageListToolBar.Images.Add(System.Drawing.Image.FromStream(stream));

			stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.Designer.openfile.ico");
			if( stream != null )
				this.imageListToolBar.Images.Add(System.Drawing.Image.FromStream(stream));

			stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.Designer.save.ico");
			if( stream != null )
				this.imageListToolBar.Images.Add(System.Drawing.Image.FromStream(stream));

			stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.Designer.print.ico");
			if( stream != null )
				this.imageListToolBar.Images.Add(System.Drawing.Image.FromStream(stream));

			stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.Designer.printpreview.ico");
			if( stream != null )
				this.imageListToolBar.Images.Add(System.Drawing.Image.FromStream(stream));
		}
		#endregion Protected Method
	}
}
