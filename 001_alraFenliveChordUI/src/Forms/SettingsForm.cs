/*
 * Builds an options dialog by scanning the executing assembly for property-editor types. Each
 * editor is created once and put under a category root node in the tree, and the selected one is
 * shown docked in the right-hand panel. Editors raise PropertyEdited, which marks the form dirty
 * and adds a star to the title. Moving to another node saves the outgoing editor first if it
 * reports unsaved changes. Save and Apply save the editor currently in the panel, call the
 * song-update delegate with null, and set IsDirty from the save result.
 */
using System;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using alraFen.liveChord.liveLib;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;
using alraFen.liveChord.UI.Controls;
using alraFen.liveChord.UI.Controls.Properties;
using System.Windows;
using System.Reflection;
using System.Xml.XPath;
using System.Xml.Linq;

namespace alraFen.liveChord.UI.Forms
{
    public partial class SettingsForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private GlassButton btnSave;
        private GlassButton btnCancel;
        private Panel formBorder;
        private Panel panel2;
        private Panel mainPanel;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private Panel pnlTvPanel;
        private TreeView tvOptions;
        private Panel pnlPropertyBorderPanel;
        /// <summary>
        /// Holds at most one editor at a time; the save paths read it as Controls[0].
        /// </summary>
        private Panel pnlPropertyPanel;
        private GlassButton btnApply;

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set by ShowSettingsForm and read and cleared in tvOptions_AfterSelect, so the attribute
        /// reaches one editor on one selection only.
        /// </summary>
        string _attributeToSelect = "";
        public SettingsForm(UpdateSongDelegate updateSongDelegate)
        {
            // Must run before BuildTreeView, which fills tvOptions.
            InitializeComponent();
            UpdateSong = updateSongDelegate;

            BuildTreeView();
            this.radTitleBar1.Caption = "Options";         
        }

        ~SettingsForm()
        {
        
        }

        /// <summary>
        /// Preselects the node whose text equals propertyName under the named category, then shows
        /// the form modally. If either argument is null or empty, or nothing matches, the dialog
        /// opens with no node preselected.
        /// </summary>
        public DialogResult ShowSettingsForm(string category, string propertyName, string selectedAttribute)
        {
            if ((!String.IsNullOrEmpty(category)) && (!String.IsNullOrEmpty(propertyName)))
            {
                // GetRootNode creates the category if it is missing, so an unknown category name
                // adds an empty root node to the tree.
                TreeNode catNode = this.GetRootNode(category);

                if ((catNode != null) && (catNode.Nodes != null) && (catNode.Nodes.Count > 0))
                {
                    for (int i = 0; i < catNode.Nodes.Count; i++)
                    {
                        TreeNode propertyNode = catNode.Nodes[i];
                        if (propertyNode.Text == propertyName)
                        {
                            // Assigned before SelectedNode so that AfterSelect finds it when this
                            // node is selected.
                            _attributeToSelect = selectedAttribute;
                            this.tvOptions.SelectedNode = propertyNode;
                            break;
                        }
                    }
                }
            }

            return this.ShowDialog();
        }

        /// <summary>
        /// Passing null turns off the song refresh in Save and Apply, since both check for null
        /// before calling it.
        /// </summary>
        public void SetSongUpdateDelegate(UpdateSongDelegate updateSongDelegate)
        {
            UpdateSong = updateSongDelegate;
        }

        /// <summary>
        /// Called with a null song after every Save or Apply that gets past the dirty check.
        /// </summary>
        private UpdateSongDelegate UpdateSong;

        /// <summary>
        /// Returns the top-level node keyed by nodeName, or creates and appends it. Find with false
        /// searches only root nodes by Name. Zero matches, or more than one, also lead to a new
        /// node. A null or empty name returns null.
        /// </summary>
        private TreeNode GetRootNode(string nodeName)
        {
            TreeNode returnNode = null;

            if (!String.IsNullOrEmpty(nodeName))            
            {
                if (this.tvOptions.Nodes.Count > 0)
                {
                    TreeNode[] foundNodes = this.tvOptions.Nodes.Find(nodeName, false);
                    if ((foundNodes != null) && (foundNodes.Length == 1))
                    {
                        returnNode = foundNodes[0];
                    }
                    else
                    {
                        returnNode = new TreeNode(nodeName);
                        returnNode.Name = nodeName;
                        this.tvOptions.Nodes.Add(returnNode);
                    }
                }
                else
                {
                    returnNode = new TreeNode(nodeName);
                    returnNode.Name = nodeName;
                    this.tvOptions.Nodes.Add(returnNode);
                }
            }

            return returnNode;
        }

        /// <summary>
        /// Becomes true through PropertyEdited, and false only after a save that succeeds.
        /// </summary>
        public bool IsDirty
        {
            get { return this._dirty; }
            set { this._dirty = value; }
        }
        bool _dirty = false;

        /// <summary>
        /// Creates one instance of each matching type in the namespace, skipping the interface, the
        /// base editor and the cloud editor. Each instance becomes a child node whose Text is its
        /// PropertyName and whose Tag holds the instance. That instance is reused every time the
        /// node is selected for the life of the form.
        /// </summary>
        private void BuildTreeView()
        {
            this.tvOptions.Nodes.Clear();

            
            Assembly assembly = Assembly.GetExecutingAssembly();
            foreach (Type type in assembly.GetTypes())
            {
                if ((type.FullName.StartsWith("alraFen.liveChord.UI.Controls.Properties")) &&
                    (!type.FullName.EndsWith("IPropertyEditor")) &&
                    (type.Name != "PropertyEditor") &&
                    (type.FullName != "alraFen.liveChord.UI.Controls.Properties.CloudProperties"))
                {
                    try
                    {
                        // A type that does not implement IPropertyEditor throws
                        // InvalidCastException here, which is logged below. The true argument
                        // makes the type-name lookup case-insensitive.
                        IPropertyEditor pe = (IPropertyEditor)assembly.CreateInstance(type.FullName, true);

                        if (pe != null)
                        {
                            try
                            {
                                pe.PropertyEdited += new PropertyEditedDelegate(PropertyEdited);
                            }
                            catch
                            {
                            }

                            // Categories are created on first use, so root order follows the order
                            // in which types are enumerated.
                            TreeNode categoryNode = this.GetRootNode(pe.Category);

                            if (categoryNode != null)
                            {
                                TreeNode propertyNode = new TreeNode(pe.PropertyName);
                                propertyNode.Tag = (object)pe;

                                categoryNode.Nodes.Add(propertyNode);
                            }
                        }                        
                    }                   
                    catch (Exception ex)
                    {
                        // A type without a public parameterless constructor throws
                        // MissingMethodException and is skipped without logging. Any other failure
                        // is written to the log.
                        if (!(ex is MissingMethodException))
                        {
                            Logger.WriteToLog(ex);
                        }                      
                    }
                }
            }

            this.tvOptions.ExpandAll();
        }

        /// <summary>
        /// Saves every editor in the tree depth-first, so children are saved before their parent.
        /// Each SaveSettings result is ignored.
        /// </summary>
        private void CollectSettings(TreeNodeCollection treeNodes)
        {
            if ((treeNodes != null) && (treeNodes.Count > 0))
            {
                for (int i = 0; i < treeNodes.Count; i++)
                {
                    TreeNode treeNode = treeNodes[i];
                    if ((treeNode.Nodes != null) && (treeNode.Nodes.Count > 0))
                    {
                        CollectSettings(treeNode.Nodes);
                    }

                    if ((treeNode.Tag != null) && (treeNode.Tag is IPropertyEditor))
                    {
                        IPropertyEditor pe = (IPropertyEditor)treeNode.Tag;
                        pe.SaveSettings();
                    }
                }
            }
        }

        private void PropertyEdited(object sender, PropertyEditedEventArgs e)
        {
            _dirty = true;
            // For example, an edit in an editor whose name is "Display" sets the caption to
            // "Display Options *".
            this.radTitleBar1.Caption = e.PropertyName + " Options *";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the editor being left only if it reports changes. A failed save keeps the starred
        /// caption but does not stop the switch to the new node.
        /// </summary>
        private void tvOptions_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.pnlPropertyPanel.Controls.Count > 0)
            {
                IPropertyEditor ipe = this.pnlPropertyPanel.Controls[0] as IPropertyEditor;
                if ((ipe != null) && (ipe.IsDirty))
                {
                    bool result = ipe.SaveSettings();
                    if (result)
                    {
                        this.radTitleBar1.Caption = ipe.PropertyName + " Options";
                    }
                }
            }

            if (e.Node.Tag != null)
            {
                if (e.Node.Tag is IPropertyEditor)
                {
                    IPropertyEditor pe = (IPropertyEditor)e.Node.Tag;

                    // Clear detaches the previous editor without disposing it, so its instance
                    // stays on its node's Tag and can be shown again later.
                    this.pnlPropertyPanel.Controls.Clear();
                    // The pending attribute is passed to the editor before the editor is added to
                    // the panel.
                    if (!String.IsNullOrEmpty(_attributeToSelect))
                    {
                        pe.SelectAttribute(_attributeToSelect);
                        _attributeToSelect = "";
                    }
                    ((UserControl)pe).Dock = DockStyle.Fill;
                    this.pnlPropertyPanel.Controls.Add((UserControl)pe);
                    ((UserControl)pe).Dock = DockStyle.Fill;

                    this.radTitleBar1.Caption = pe.PropertyName + " Options";
                }
            }
            else
            {
                // Category nodes carry no Tag, so selecting one empties the panel. A Tag that is
                // not an editor leaves the panel unchanged.
                this.pnlPropertyPanel.Controls.Clear();
                this.radTitleBar1.Caption = "Options";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            bool result = false;

            // With no recorded edits, the form closes with OK without saving or refreshing the
            // song.
            if (!this.IsDirty)
            {
                result = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

            try
            {
                // Stays true when no editor is shown, so the dialog can still close with OK.
                result = true;

                if (this.pnlPropertyPanel.Controls.Count > 0)
                {
                    IPropertyEditor ipe = this.pnlPropertyPanel.Controls[0] as IPropertyEditor;
                    if (ipe != null)
                    {
                        result = ipe.SaveSettings();
                        if (result)
                        {
                            this.radTitleBar1.Caption = ipe.PropertyName + " Options";
                        }
                    }
                }

                // Runs even when SaveSettings returned false.
                if (UpdateSong != null)
                {
                    UpdateSong((SongObject)null);
                }

                // A failed save leaves the form dirty and open, because DialogResult is not set.
                this.IsDirty = !result;

                if (result)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("An error occurred saving the settings." + Environment.NewLine + 
                    ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show("Unable to save the settings.  Please refer to the application log at " +
                    Environment.NewLine + liveChord.liveLib.Classes.Common.logFile + ".", "Options", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Like Save, but it skips the IsDirty check and never sets DialogResult, so the form stays
        /// open. With no editor in the panel, result remains false.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            bool result = false;

            try
            {
                if (this.pnlPropertyPanel.Controls.Count > 0)
                {
                    IPropertyEditor ipe = this.pnlPropertyPanel.Controls[0] as IPropertyEditor;
                    if (ipe != null)
                    {
                        result = ipe.SaveSettings();
                        if (result)
                        {
                            this.radTitleBar1.Caption = ipe.PropertyName + " Options";
                        }
                    }
                }
                
                if (UpdateSong != null)
                {
                    UpdateSong((SongObject)null);
                }

                this.IsDirty = !result;
            }
            catch (Exception ex)
            {
                Logger.WriteToLog("An error occurred saving the settings." + Environment.NewLine +
                    ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show("Unable to save the settings.  Please refer to the application log at " +
                    Environment.NewLine + liveChord.liveLib.Classes.Common.logFile + ".", "Options", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }                     
        }
    }
}
