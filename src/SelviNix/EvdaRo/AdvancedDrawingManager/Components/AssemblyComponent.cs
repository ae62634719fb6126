/*
 * Builds a checkbox tree from the assembly drawings it is given. Each drawing's AssemblyId is
 * looked up in the model, and each assembly found becomes a root node labelled with its
 * ASSEMBLY_POS. Its child nodes are the distinct PART_POS values of its secondary parts. The
 * buttons turn checked nodes, or all nodes, into DrawingKeys, with type "A" for assembly nodes and
 * "W" for part nodes, and raise OnSelectDrawing. A double-click raises OnOpenDrawing for a single
 * node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures.Model;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;
using SelviNix.Properties;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components {
    public partial class AssemblyComponent : UserControl {
        /// <summary>
        /// These indices match the image keys set in the designer: 0 is assembly.png and 1 is
        /// part.png.
        /// </summary>
        public const int AssemlyImageIndex = 0;
        public const int PartImageIndex = 1;
        public const string AssemblyPropName = "ASSEMBLY_POS";
        private List<DrawingInfo> _Drawings;
        /// <summary>
        /// The ids are gathered again on each rebuild. A repeated id is kept, so the same assembly
        /// gets one root node for each occurrence.
        /// </summary>
        private List<int> _AssembliesId = new List<int>();


        public AssemblyComponent() {
            InitializeComponent();
        }
        /// <summary>
        /// Any assignment rebuilds the tree at once. Null or an empty list leaves it empty.
        /// </summary>
        public List<DrawingInfo> Drawings {
            get { return _Drawings; }
            set { 
                _Drawings = value; 
                DrawingsChange();
            }
        }

        public void DrawingsChange() {
            _AssembliesId.Clear();
            tw.Nodes.Clear();
            if (_Drawings != null && _Drawings.Count > 0) {
                int id;
                foreach (DrawingInfo d in _Drawings) {
                    id = d.AssemblyId;
                    // An id of zero or less is skipped, so that drawing adds no node.
                    if (id > 0) 
                        _AssembliesId.Add(id);
                }
            }
            foreach (int id in _AssembliesId) {
                Assembly a = ADMGlobal.GetAssemblyById(id);
                // An assembly that cannot be found, or that has no ASSEMBLY_POS, is skipped
                // without a node.
                if (a != null) {
                    string pos = "";
                    if (a.GetReportProperty(AssemblyPropName, ref pos)) {
                        TreeNode node = new TreeNode(pos);
                        node.Tag = a;
                        node.ImageIndex = AssemlyImageIndex;
                        tw.Nodes.Add(node);
                        a.GetHierarchicObjects();
                        List<string> list = new List<string>();
                        foreach (object part in a.GetSecondaries()) {
                            ModelObject o = (ModelObject)part;
                            string ppos = ""; 
                            if (o.GetReportProperty("PART_POS", ref ppos)) {
                                // Part positions are deduplicated within each assembly. For
                                // example, two plates that both report "P12" give one child node.
                                if (!list.Exists(s => s == ppos)) {
                                    list.Add(ppos);
                                    TreeNode pn = new TreeNode(ppos);
                                    pn.ImageIndex = PartImageIndex;
                                    node.Nodes.Add(pn);
                                }
                            }
                        }
                    }
                }

            }
            // The control hides itself when no assembly produced a node.
            Visible = tw.Nodes.Count > 0;
        }

        /// <summary>
        /// The dashes in a position become dots, and the result is bracketed. For example, "B-12"
        /// becomes "[B.12]".
        /// </summary>
        private string GetMark(string name) {
            return String.Format("[{0}]", name.Replace("-","."));
        }

        private string GetMark(TreeNode node) {
            return GetMark(node.Text);
        }



        public event SelectDrawings OnSelectDrawing;
        public event OpenDrawing OnOpenDrawing;
        /// <summary>
        /// A checked part node is sent even when its assembly node is unchecked. Nothing is raised
        /// when no node is checked.
        /// </summary>
        private void bSelectCurrent_Click(object sender, EventArgs e) {
            if (OnSelectDrawing != null) {
                List<DrawingKeys> list = new List<DrawingKeys>();
                foreach (TreeNode node in tw.Nodes) {
                    if (node.Checked)
                        list.Add(new DrawingKeys(GetMark(node), "A"));
                    foreach (TreeNode pnode in node.Nodes) {
                        if (pnode.Checked)
                            list.Add(new DrawingKeys(GetMark(pnode), "W"));
                    }
                }
                if (list.Count > 0)
                    OnSelectDrawing(this, new SelectDrawingsArgs(list));
            }
        }

        /// <summary>
        /// Only part nodes are sent here. The assembly nodes are left out.
        /// </summary>
        private void bSelectAll_Click(object sender, EventArgs e) {
            if (OnSelectDrawing != null) {
                List<DrawingKeys> list = new List<DrawingKeys>();
                foreach (TreeNode node in tw.Nodes) {
                    foreach (TreeNode pnode in node.Nodes) {
                        list.Add(new DrawingKeys(GetMark(pnode), "W"));
                    }
                }
                if (list.Count > 0)
                    OnSelectDrawing(this, new SelectDrawingsArgs(list));
            }
        }

        private void bSelectAllWithAssembly_Click(object sender, EventArgs e) {
            if (OnSelectDrawing != null) {
                List<DrawingKeys> list = new List<DrawingKeys>();
                foreach (TreeNode node in tw.Nodes) {
                    list.Add(new DrawingKeys(GetMark(node), "A"));
                    foreach (TreeNode pnode in node.Nodes) {
                        list.Add(new DrawingKeys(GetMark(pnode), "W"));
                    }
                }
                if (list.Count > 0)
                    OnSelectDrawing(this, new SelectDrawingsArgs(list));
            }
        }

        /// <summary>
        /// A root node is an assembly and opens as type "A". Any child node opens as a part with
        /// type "W".
        /// </summary>
        private void tw_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (OnOpenDrawing != null && e.Node != null) {
                string drawingType = "";
                if (e.Node.Parent == null)
                    drawingType = "A";
                else    
                    drawingType = "W";
                OnOpenDrawing(this, new OpenDrawingArgs(GetMark(e.Node), drawingType));
            }
        }
    }
}
