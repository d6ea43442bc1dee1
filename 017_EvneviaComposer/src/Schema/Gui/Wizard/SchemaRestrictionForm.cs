/*
 * Lets the user edit a restriction collection in a modal dialog, and writes the edits back only
 * when OK is pressed and the values pass the checks. The constructor copies each restriction into
 * a working object and shows it as a tree node, and m_hash maps each object to its node. Selecting
 * a node shows its object in the property grid, and a grid edit relabels the node through m_hash.
 * When the form closes after OK, every node's value is checked in tree order. If all pass, the
 * original collection is refilled from the node Tags; otherwise the close is cancelled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using Common;
using Common.LoggerHelper;
using Common.ExceptionHelper;

using MessageBoxComponent;

using Evnevia.Resources;
using Evnevia.AppSettingConfiguration;
using Evnevia.Composer.Schema;
using Evnevia.Composer.Schema.Impl;

namespace Evnevia.Composer.Schema.Gui.Wizard
{
	/// <summary>
	/// Summary description for SchemaRestrictionForm.
	/// </summary>
	public class SchemaRestrictionForm : System.Windows.Forms.Form
	{
		#region 파라미터
		/// <summary>
		/// Log4Net Variable
		/// </summary>
		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// FlatButtonControl.FlatButton
		/// </summary>
		private FlatButtonControl.FlatButton button_Cancel;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private FlatButtonControl.FlatButton button_Remove;
		private FlatButtonControl.FlatButton button_Add;
		private System.Windows.Forms.TreeView treeView1;
		private FlatButtonControl.FlatButton button_OK;
		private System.Windows.Forms.ToolTip tpCtl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Member Variable
		/// </summary>
		private RestrictionCollection m_restriction_ori = null;
		/// <summary>
		/// Working copies of the restrictions, so edits leave the caller's collection untouched
		/// until the OK checks pass.
		/// </summary>
		private RestrictionCollection m_restriction = null;

		/// <summary>
		/// Member Variable
		/// </summary>
		private bool m_cct = false;
		/// <summary>
		/// Set by the OK and Cancel handlers before Close, read by the Closing handler, and reset
		/// to false there when a check fails.
		/// </summary>
		private bool m_ok = false;
		/// <summary>
		/// Maps each restriction object to its tree node, so a property grid edit can find the
		/// label to refresh.
		/// </summary>
		private Hashtable m_hash = new Hashtable();
		#endregion

		#region 생성자
		/// <summary>
		/// 이전 버전과의 호환을 위해 restriction collection 객체 하나만 받는 생성자.
		/// boolean 형 인자는 false 로 넘긴다.
		/// </summary>
		/// <param name="res"></param>
		public SchemaRestrictionForm(RestrictionCollection res) : this(res, false)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cct"></param>
		/// <param name="res"></param>
		public SchemaRestrictionForm(RestrictionCollection res, bool cct)
		{
			// Must be set before the copies below are built, because each copy is created with
			// this flag.
			IsCct = cct;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_restriction = new RestrictionCollection();

			m_restriction_ori = res;

			for (int i = 0; i < m_restriction_ori.Count; i++) 
			{
				// Only the type and value are carried over, so pressing Cancel leaves the
				// originals as they were.
				SchemaRestriction_Impl sr = new SchemaRestriction_Impl(IsCct);
				sr.RestrictionType = m_restriction_ori[i].RestrictionType;
				sr.RestrictionValue = m_restriction_ori[i].RestrictionValue;

				m_restriction.Add(sr);
			}

			for (int i = 0; i < m_restriction.Count; i++) 
			{
				// The label has the form "type [value]", for example "length [5]".
				string temp = m_restriction[i].RestrictionType + " [" + m_restriction[i].RestrictionValue + "]";
				TreeNode tn = new TreeNode(temp);

				tn.Tag = m_restriction[i];
				this.treeView1.Nodes.Add(tn);

				m_hash.Add(m_restriction[i], tn);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.button_Cancel = new FlatButtonControl.FlatButton();
			this.button_OK = new FlatButtonControl.FlatButton();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.button_Remove = new FlatButtonControl.FlatButton();
			this.button_Add = new FlatButtonControl.FlatButton();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// button_Cancel
			// 
			this.button_Cancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Cancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Cancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Cancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.IsDefaultButton = false;
			this.button_Cancel.Location = new System.Drawing.Point(392, 290);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.PenWidth = 1;
			this.button_Cancel.ShowFocusWhenTabStop = true;
			this.button_Cancel.Size = new System.Drawing.Size(80, 32);
			this.button_Cancel.TabIndex = 12;
			this.button_Cancel.Text = "&Cancel";
			this.button_Cancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_OK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_OK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_OK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			// None: Click marks the choice and then closes the form; under Mono a DialogResult closes a
			// modal form at once, before Click has run.
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_OK.IsDefaultButton = false;
			this.button_OK.Location = new System.Drawing.Point(304, 290);
			this.button_OK.Name = "button_OK";
			this.button_OK.PenWidth = 1;
			this.button_OK.ShowFocusWhenTabStop = true;
			this.button_OK.Size = new System.Drawing.Size(80, 32);
			this.button_OK.TabIndex = 11;
			this.button_OK.Text = "&Ok";
			this.button_OK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_OK_Click);
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(208, 21);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(264, 263);
			this.propertyGrid1.TabIndex = 10;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
			// 
			// button_Remove
			// 
			this.button_Remove.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Remove.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Remove.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Remove.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Remove.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Remove.IsDefaultButton = false;
			this.button_Remove.Location = new System.Drawing.Point(112, 263);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.PenWidth = 1;
			this.button_Remove.ShowFocusWhenTabStop = true;
			this.button_Remove.Size = new System.Drawing.Size(80, 32);
			this.button_Remove.TabIndex = 9;
			this.button_Remove.Text = "&Remove";
			this.button_Remove.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Remove_Click);
			// 
			// button_Add
			// 
			this.button_Add.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Add.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Add.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Add.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Add.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Add.IsDefaultButton = false;
			this.button_Add.Location = new System.Drawing.Point(16, 263);
			this.button_Add.Name = "button_Add";
			this.button_Add.PenWidth = 1;
			this.button_Add.ShowFocusWhenTabStop = true;
			this.button_Add.Size = new System.Drawing.Size(80, 32);
			this.button_Add.TabIndex = 8;
			this.button_Add.Text = "&Add";
			this.button_Add.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Add_Click);
			// 
			// treeView1
			// 
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(16, 21);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(176, 229);
			this.treeView1.TabIndex = 7;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// SchemaRestrictionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(496, 331);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.propertyGrid1);
			this.Controls.Add(this.button_Remove);
			this.Controls.Add(this.button_Add);
			this.Controls.Add(this.treeView1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SchemaRestrictionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schema Restriction Form";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SchemaRestrictionForm_Closing);
			this.Load += new System.EventHandler(this.SchemaRestrictionForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Button Event
		private void button_Add_Click(object sender, System.EventArgs e)
		{
			Hashtable h = new Hashtable();
			foreach (TreeNode tn in this.treeView1.Nodes) 
			{
				// Drops the last three characters of each label, so "Length1 []" yields "Length1".
				// The distinct names then go to GetSequenceName together with the base "Length".
				if (!h.Contains(tn.Text.Substring(0, tn.Text.Length - 3)))
					h.Add(tn.Text.Substring(0, tn.Text.Length - 3), tn);
			}

			string tmp = ComposerHelper.GetSequenceName(h, "Length");

			TreeNode node = new TreeNode(tmp + " []");
			// Unlike the copies made in the constructor, this object uses the parameterless
			// constructor.
			SchemaRestriction_Impl obj = new SchemaRestriction_Impl();
			node.Tag = obj;

			this.treeView1.Nodes.Add(node);

			// Registered so that edits in the grid also update this node's label.
			m_hash.Add(obj, node);

			// Selecting the node raises AfterSelect, which shows the new object in the grid.
			this.treeView1.SelectedNode = node;
			this.treeView1.Focus();
		}

		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			if (this.treeView1.SelectedNode != null) 
			{
				// Only the node is removed; the object drops out of the result because the
				// write-back reads node Tags.
				this.treeView1.Nodes.Remove(this.treeView1.SelectedNode);
				this.treeView1.Focus();

				// If no node is selected after the removal, the grid is cleared so it stops
				// showing the removed object.
				if (this.treeView1.SelectedNode == null) 
					propertyGrid1.SelectedObject = null;
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The grid edits the Tag object in place, so changes go straight into the objects the
			// write-back will use.
			propertyGrid1.SelectedObject = e.Node.Tag;
		}
		#endregion

		#region Form Event
		private void SchemaRestrictionForm_Load(object sender, System.EventArgs e)
		{
			LoadControlsCaption();

			// With OK disabled, m_ok never becomes true, so closing never writes anything back.
			if (this.IsCct)
			{
				this.button_OK.Enabled     = false;
				this.button_Add.Enabled    = false;
				this.button_Remove.Enabled = false;
			}
		}

		/// <summary>
		/// Method Name : LoadControlsCaption()
		/// Description : Screen에 적용되어 있는 Caption을 불러들인다.
		/// Argument	: N/A
		/// return		: N/A
		/// </summary>
		private void LoadControlsCaption()
		{
			try
			{
				AppConfigSetting oConfig = AppConfigSetting.GetInstance();
				LoadControlLanguageCaption.LoadLanguageCaption captionCls = new LoadControlLanguageCaption.LoadLanguageCaption();

                // Any failure here is logged and swallowed, and the form keeps its designer
                // captions.
                captionCls.LoadControlResourceText(oConfig.LanguageCaptionDataTable, oConfig.LanguageCode, this, this.tpCtl, oConfig.LanguageCaptionFile );

				captionCls = null;
			}
			catch (Exception ex)
			{
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region Property Changed Event
		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// An object not registered in m_hash gets no label refresh.
			IRestriction temp = (IRestriction)this.propertyGrid1.SelectedObject;
			if (m_hash.Contains(temp)) 
			{
				TreeNode node = (TreeNode)m_hash[temp];
				
				string text = temp.RestrictionType + " [" + temp.RestrictionValue + "]";
				node.Text = text;
			}
		}
		#endregion

		#region OK Button Event
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Must be set before Close, because the Closing handler decides on this flag.
			m_ok = true;

			this.Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			m_ok = false;

			this.Close();
		}
		#endregion

		#region 실제 검증
		private void SchemaRestrictionForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel and the window's close box leave m_ok false, so the checks and the write-back
			// are skipped.
			if (m_ok) 
			{
				bool isCheck = false;
				for (int i = 0; i < treeView1.Nodes.Count; i++) 
				{
					IRestriction temp = (IRestriction)this.treeView1.Nodes[i].Tag;
				
					//RestrictionValue의 값을 체크
					if(temp.RestrictionValue.Length == 0)
					{
                        // An empty value stops the scan and selects the offending node so the user
                        // can fix it.
                        MsgBox.Show(ResourceHelper.GetMessage("E-2521"), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
						isCheck = true;
						this.treeView1.SelectedNode = this.treeView1.Nodes[i];
						break;
					}

					// These four types need a positive integer, minLength needs any integer, and
					// all other types, listed or not, pass unchecked.
					switch (temp.RestrictionType)
					{
						case "fractionDigits" :isCheck = this.validate1(temp.RestrictionValue, this.treeView1.Nodes[i]);break;
						case "length":
						{
							isCheck = this.validate1(temp.RestrictionValue, this.treeView1.Nodes[i]);
							break;
						}
						case "maxLength":
						{
							isCheck = this.validate1(temp.RestrictionValue, this.treeView1.Nodes[i]);
							break;
						}
						case "totalDigits":
						{
							isCheck = this.validate1(temp.RestrictionValue, this.treeView1.Nodes[i]);
							break;
						}
						case "minLength":
						{
							isCheck = this.validate2(temp.RestrictionValue, this.treeView1.Nodes[i]);
							break;
						}
						case "pattern":
						case "enumeration":
						case "whiteSpace":
							break;
					}

					// The scan stops at the first failure, so only one error message is shown per
					// attempt.
					if (isCheck) 
					{
						break;
					}
				}

				if (!isCheck) 
				{
					// The original collection is refilled with the edited objects themselves, in
					// tree order.
					m_restriction_ori.Clear();

					for (int i = 0; i < this.treeView1.Nodes.Count; i++) 
					{
						IRestriction sr = (IRestriction)this.treeView1.Nodes[i].Tag;

                        m_restriction_ori.Add(sr);
					}

					try
					{
                        // If this throws, the error is shown and the form stays open, but the
                        // original collection has already been refilled.
                        m_restriction_ori.FinishCollectionUpdate();
					}
					catch(Exception ex)
					{
						isCheck = true;
                        MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					}
				}

				// Keeps the dialog open on any failure. Clearing m_ok means a later Cancel or
				// close-box close skips the checks.
				e.Cancel = isCheck;
				m_ok = !isCheck;
			}
		}

		/// <summary>
		/// Returns true when the value is invalid. "3" passes, "0" or "-2" shows E-2522, and "abc"
		/// shows E-2523. On failure it also selects the node.
		/// </summary>
		private bool validate1(string value, TreeNode node)
		{
			bool retVal = false;

			//Error message 출력
			try
			{
				int i = int.Parse(value);
                if (i <= 0)
                {
                    MsgBox.Show(ResourceHelper.GetMessage("E-2522"), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					retVal = true; 
					this.treeView1.SelectedNode = node;
				}
			}
			catch (System.Exception)
			{
                MsgBox.Show(ResourceHelper.GetMessage("E-2523"), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
				retVal = true;
				this.treeView1.SelectedNode = node;
			}

			return retVal;
		}

		/// <summary>
		/// Only checks that the value parses as an int, so "0" and "-1" pass while "x" shows
		/// E-2523.
		/// </summary>
		private bool validate2(string value, TreeNode node)
		{
			bool retVal = false;

			//Error message 출력
			try
			{
				int i = int.Parse(value);
			}
			catch (System.Exception)
			{
                MsgBox.Show(ResourceHelper.GetMessage("E-2523"), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
				retVal = true;
				this.treeView1.SelectedNode = node;
			}

			return retVal;
		}
		#endregion
		#endregion

		/// <summary>
		/// 필드 팝업메뉴에서 Restriction 을 수정하였을때 update null 에러를
		/// 막기 위한 boolean 형 필드.
		/// </summary>
		public bool IsCct
		{
			// Read in Load to disable OK, Add and Remove, and passed to each working copy in the
			// constructor.
			get { return m_cct; }
			set { m_cct = value; }
		}

		public bool IsItemSelected
		{
			// True only if OK was pressed and the checks and the write-back succeeded.
			get{return this.m_ok;}
		}
	}
}
