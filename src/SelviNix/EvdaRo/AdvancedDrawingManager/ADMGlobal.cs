/*
 * Holds the drawing manager's shared state in static members: the Tekla model and drawing handler,
 * the column definitions, colours, the list of drawings and the DataTable that mirrors them for
 * the grid. TSModel must be set first, because it creates the DrawingHandler that LoadDrawingList
 * reads and supplies the model folder where the columns and colours XML files are read and
 * written. Init then builds the columns, colours, table schema and rows in a fixed order. Apply
 * and RejectChanges commit or undo grid edits, and Clear drops most of the state. Assemblies are
 * loaded from the model on first use and cached.
 */
using System.Collections.Generic;
using System.Data;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;

namespace SelviNix.EvdaRo.AdvancedDrawingManager
{
    /// <summary>
    /// Never instantiated: the private constructor leaves only static members, so every caller
    /// shares one state.
    /// </summary>
    public class ADMGlobal
    {
        #region Fields
        static private bool _IsRunning;
        /// <summary>
        /// Keyed by field name; holds the built-in columns first and then any columns added from
        /// ColumnsFile.
        /// </summary>
        static private Dictionary<string, DrawingColumnsInfo> _Columns;
        static private Dictionary<string, ColorsInfo> _Colors;
        /// <summary>
        /// _DrawingsDS owns _DrawingsTable; InitDrawings rebuilds both and Clear nulls both.
        /// </summary>
        static private DataSet _DrawingsDS = null;
        static private DataTable _DrawingsTable = null;
        static private Model _TSModel = null;
        static private DrawingHandler _DrawingHand = null;
        /// <summary>
        /// Kept after LoadDrawingList has advanced it to its end.
        /// </summary>
        static private DrawingEnumerator _DrawingEnum = null;
        /// <summary>
        /// Keyed by each DrawingInfo's ToString value.
        /// </summary>
        static private Dictionary<string, DrawingInfo> _Drawings;
        /// <summary>
        /// Init sets this to zero and it is only read through NextDrawingId; nothing in this class
        /// changes it otherwise.
        /// </summary>
        static private int _NextDrawingId;
        /// <summary>
        /// Holds the columns document last loaded by InitDynamicColumns or built by
        /// SaveDrawingColumnsInfo.
        /// </summary>
        static private XmlDocument ColumnsPD;
        static private GridFilter _GFltr;
        /// <summary>
        /// Null until first use; LoadAssemblies fills it, keyed by each assembly's Identifier.ID.
        /// </summary>
        static private Dictionary<int, Assembly> _Assemblies;
        static private Dictionary<string, EvdaRo.AdvancedDrawingManager.Utilities.AssemlyProperiesClassifierItem> _AssemlyProperiesClassifier;
        #endregion Fields

        #region Constructor
        private ADMGlobal()
        {
        }
        #endregion Constructor

        #region Properties
        static public bool IsRunning
        {
            get { return _IsRunning; }
            set { _IsRunning = value; }
        }
        static public Dictionary<string, EvdaRo.AdvancedDrawingManager.Utilities.DrawingColumnsInfo> Columns
        {
            get { return _Columns; }
        }
        static public DataSet DrawingsDS
        {
            get { return _DrawingsDS; }
        }
        static public DataTable DrawingsTable
        {
            get
            {
                return _DrawingsTable;
            }
        }
        static public Dictionary<string, DrawingInfo> Drawings
        {
            get { return _Drawings; }
        }
        static public int NextDrawingId
        {
            get { return _NextDrawingId; }
        }
        static public Model TSModel
        {
            get
            {
                return _TSModel;
            }
            set
            {
                // Assigning goes through InitTeklaModel, so a non-null model also gets a new
                // DrawingHandler, and null clears the handler and the enumerator.
                InitTeklaModel(value);
            }
        }
        static public DrawingHandler DrawingHand
        {
            get { return _DrawingHand; }
        }
        static public DrawingEnumerator DrawingEnum
        {
            get
            {
                return _DrawingEnum;
            }
        }

        static public Dictionary<string, ColorsInfo> Colors
        {
            get { return _Colors; }
        }
        static public GridFilter GFltr
        {
            get { return _GFltr; }
            set { _GFltr = value; }
        }
        static public Dictionary<int, Assembly> Assemblies
        {
            get
            {
                // Loads on first read; TSModel must be set, because LoadAssemblies queries it.
                if (_Assemblies == null) LoadAssemblies();
                return _Assemblies;
            }
        }
        static public Dictionary<string, AssemlyProperiesClassifierItem> AssemlyProperiesClassifier
        {
            get { return _AssemlyProperiesClassifier; }
            set { _AssemlyProperiesClassifier = value; }
        }
        #endregion Properties


        #region Public methods
        /// <summary>
        /// Order matters: InitColumns fills _Columns before InitDrawings turns each entry into a
        /// table column, and LoadDrawingList must fill _Drawings before LoadDrawingDataSet adds one
        /// row per drawing. TSModel must already be set, or LoadDrawingList has no DrawingHandler
        /// to ask.
        /// </summary>
        static public void Init()
        {
            _NextDrawingId = 0;
            InitColumns();
            InitColors();
            InitDrawings();
            InitAssemlyProperiesClassifier();
            LoadDrawingList();
            LoadDrawingDataSet();
            _GFltr = new GridFilter();
        }
        static public void InitAssemlyProperiesClassifier()
        {
            // Rebuilt from scratch on each call: three fixed string properties, each keyed by its
            // property name.
            _AssemlyProperiesClassifier = new Dictionary<string, AssemlyProperiesClassifierItem>();
            _AssemlyProperiesClassifier.Add("zakaz", new AssemlyProperiesClassifierItem("zakaz", MessageComm.Заказ.Get(), PropertyType.ptString, false));
            _AssemlyProperiesClassifier.Add("shifr", new AssemlyProperiesClassifierItem("shifr", MessageComm.Шифр.Get(), PropertyType.ptString, false));
            _AssemlyProperiesClassifier.Add("ASSEMBLY_POS", new AssemlyProperiesClassifierItem("ASSEMBLY_POS", "ASSEMBLY_POS", PropertyType.ptString, false));
        }
        static public void InitColumns()
        {
            _Columns = new Dictionary<string, DrawingColumnsInfo>();
            // Each key repeats the name passed as the first argument, so InitDynamicColumns can
            // find a built-in column by the Name attribute stored in the columns file.
            _Columns.Add("DrawingType", new DrawingColumnsInfo("DrawingType", MessageComm.Тип.Get(), true, true, true, PropertyType.ptString, false));
            _Columns.Add("Name", new DrawingColumnsInfo("Name", MessageComm.Имя.Get(), true, false, true, PropertyType.ptString, false));
            _Columns.Add("UpToDateStatus", new DrawingColumnsInfo("UpToDateStatus", MessageComm.Соответствует_текущему_моменту.Get(), true, true, true, PropertyType.ptInt, false));
            _Columns.Add("Title1", new DrawingColumnsInfo("Title1", MessageComm.Заголовок_1.Get(), true, false, true, PropertyType.ptString, false));
            _Columns.Add("Title2", new DrawingColumnsInfo("Title2", MessageComm.Заголовок_2.Get(), true, false, true, PropertyType.ptString, false));
            _Columns.Add("Title3", new DrawingColumnsInfo("Title3", MessageComm.Заголовок_3.Get(), true, false, true, PropertyType.ptString, false));
            _Columns.Add("Mark", new DrawingColumnsInfo("Mark", MessageComm.Метка.Get(), true, true, true, PropertyType.ptString, false));
            _Columns.Add("OldNumber", new DrawingColumnsInfo("OldNumber", MessageComm.Старый_номер.Get(), true, true, true, PropertyType.ptInt, false));
            _Columns.Add("NewNumber", new DrawingColumnsInfo("NewNumber", MessageComm.Новый_номер.Get(), true, false, true, PropertyType.ptInt, false));
            _Columns.Add("CopyNumberInAssembly", new DrawingColumnsInfo("CopyNumberInAssembly", MessageComm.Копировать_номер_в_сборку.Get(), true, false, true, PropertyType.ptBool, false));
            _Columns.Add("CreationDate", new DrawingColumnsInfo("CreationDate", MessageComm.Дата_создания.Get(), true, true, true, PropertyType.ptDateTime, false));
            _Columns.Add("ModificationDate", new DrawingColumnsInfo("ModificationDate", MessageComm.Дата_изменения.Get(), true, true, true, PropertyType.ptDateTime, false));
            _Columns.Add("IssuingDate", new DrawingColumnsInfo("IssuingDate", MessageComm.Дата_выдачи.Get(), true, true, true, PropertyType.ptDateTime, false));
            _Columns.Add("IsFrozen", new DrawingColumnsInfo("IsFrozen", MessageComm.Заморожен.Get(), true, true, true, PropertyType.ptBool, false));
            _Columns.Add("IsIssued", new DrawingColumnsInfo("IsIssued", MessageComm.Выдан.Get(), true, true, true, PropertyType.ptBool, false));
            _Columns.Add("IsLocked", new DrawingColumnsInfo("IsLocked", MessageComm.Блокирован.Get(), true, true, true, PropertyType.ptBool, false));
            _Columns.Add("IsMasterDrawing", new DrawingColumnsInfo("IsMasterDrawing", MessageComm.Основной.Get(), true, true, true, PropertyType.ptBool, false));
            // Runs after the built-ins, so a file entry with a built-in name updates that entry
            // instead of being added twice.
            InitDynamicColumns();
        }
        static public void InitColors()
        {
            _Colors = new Dictionary<string, ColorsInfo>();
            // A missing file leaves the dictionary empty; the path depends on ModelDirectory, so
            // this must run after TSModel is set.
            if (File.Exists(ADMGlobal.ColorsFile))
            {
                XmlDocument documentXml = new XmlDocument();
                documentXml.Load(ADMGlobal.ColorsFile);
                ColorsInfo ci;
                // LastChild is taken as the root element, matching the layout SaveColorsInfo
                // writes: the declaration first and <Colors> last. If two nodes give a ColorsInfo
                // with the same ToString value, Add throws.
                foreach (XmlNode node in documentXml.LastChild.ChildNodes)
                {
                    ci = new ColorsInfo(node);
                    _Colors.Add(ci.ToString(), ci);
                }
            }
        }
        static public void InitDynamicColumns()
        {
            if (File.Exists(ADMGlobal.ColumnsFile))
            {
                ColumnsPD = new XmlDocument();
                ColumnsPD.Load(ADMGlobal.ColumnsFile);
                string fname;
                DrawingColumnsInfo colInfo;
                foreach (XmlNode node in ColumnsPD.LastChild.ChildNodes)
                {
                    // Every node needs a Name attribute; without one the indexer returns null and
                    // reading Value throws.
                    fname = node.Attributes["Name"].Value.ToString();
                    colInfo = null;
                    // A known name changes only built-ins marked IsSystem, and other existing
                    // columns keep their state. An unknown name becomes a new column, so a name
                    // repeated later in the file is never added twice.
                    if (_Columns.TryGetValue(fname, out colInfo))
                    {
                        if (colInfo.IsSystem)
                        {
                            colInfo.SetupExtProperties(node);
                        }
                    }
                    else
                    {
                        _Columns.Add(fname, new DrawingColumnsInfo(node));
                    }
                }
            }
        }
        static public void SaveDrawingColumnsInfo()
        {
            // ColumnsPD is replaced by the document being saved.
            ColumnsPD = new XmlDocument();
            string xml;
            string xmlBody;
            string singePartString;
            string format = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Properties>{0}</Properties>";
            xmlBody = "";
            foreach (KeyValuePair<string, DrawingColumnsInfo> kv in Columns)
            {
                singePartString = kv.Value.GetXmlStr();
                // Entries are joined with newlines, e.g. pieces A, B and C give "A\nB\nC", with no
                // separator before the first.
                if (xmlBody != "")
                {
                    xmlBody = string.Format("{0}\n{1}", xmlBody, singePartString);
                }
                else
                {
                    xmlBody = singePartString;
                }
            }

            xml = string.Format(format, xmlBody);
            // Parsing the assembled text before saving makes a malformed fragment from GetXmlStr
            // throw here, before any file is written.
            ColumnsPD.LoadXml(xml);
            ColumnsPD.Save(ColumnsFile);
        }
        static public void SaveColorsInfo()
        {
            XmlDocument documentXml = new XmlDocument();
            string xml;
            string formatXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Colors>{0}</Colors>";
            string bodyXml = "";
            foreach (KeyValuePair<string, ColorsInfo> kv in _Colors)
            {
                // Pieces are concatenated with no separator and then wrapped in one <Colors> root,
                // which InitColors reads back as LastChild.
                bodyXml = string.Format("{0}{1}", bodyXml, kv.Value.GetXMLPart());
            }
            xml = string.Format(formatXml, bodyXml);
            documentXml.LoadXml(xml);
            documentXml.Save(ADMGlobal.ColorsFile);
        }
        static public void LoadDrawingList()
        {
            // Needs _DrawingHand, which only InitTeklaModel with a non-null model creates; without
            // it this throws on a null reference.
            _DrawingEnum = _DrawingHand.GetDrawings();
            _Drawings = new Dictionary<string, DrawingInfo>();

            while (_DrawingEnum.MoveNext())
            {
                DrawingInfo curDrawingInfo = new DrawingInfo(_DrawingEnum.Current);
                // Add throws if two drawings give the same ToString key.
                _Drawings.Add(curDrawingInfo.ToString(), curDrawingInfo);
            }
        }
        static public void LoadDrawingDataSet()
        {
            
            // BeginLoadData suspends notifications, index upkeep and constraint checks until
            // EndLoadData, which speeds up adding many rows.
            _DrawingsTable.BeginLoadData();
            DataRow row ;
            foreach (KeyValuePair<string, DrawingInfo> kv in _Drawings)
            {
                row = _DrawingsTable.NewRow();
                // The row is handed to the DrawingInfo before SetupDataRow runs and before the row
                // joins the table, so each DrawingInfo keeps a reference to its own row.
                kv.Value.Row = row;
                kv.Value.SetupDataRow();
                _DrawingsTable.Rows.Add(row);
            }
            _DrawingsTable.EndLoadData();
            // AcceptChanges marks the loaded rows Unchanged, so a later RejectChanges undoes only
            // edits made after loading.
            _DrawingsTable.AcceptChanges();
        }
        /// <summary>
        /// Expects Init to have run, because _Columns, _Drawings and _GFltr are used without null
        /// checks. Colours, assemblies and the property classifier are left as they are. Because
        /// the handler is dropped, TSModel must be set again before the next Init.
        /// </summary>
        static public void Clear()
        {
            _Columns.Clear();
            _Drawings.Clear();
            _DrawingsTable = null;
            _DrawingsDS = null;
            _TSModel = null;
            _DrawingEnum = null;
            _DrawingHand = null;
            _Drawings = null;
            _Columns = null;
            _GFltr.ClearFilter();
            _GFltr = null;
        }
        static public void InitDrawings()
        {
            _DrawingsDS = new DataSet("DrawingsDS");
            _DrawingsTable = new DataTable("Drawings");
            _DrawingsDS.Tables.Add(_DrawingsTable);
            // Adds one table column per entry in _Columns, in dictionary order, so InitColumns
            // must have run first.
            foreach (KeyValuePair<string, DrawingColumnsInfo> kv in _Columns)
            {
                _DrawingsTable.Columns.Add(kv.Value.Column);
            }
        }
        static public void Apply()
        {
            // Each DrawingInfo applies its own pending changes, then AcceptChanges makes the
            // current table values the new baseline for RejectChanges; each step is skipped when
            // its target is null.
            if (_Drawings != null) foreach (KeyValuePair<string, DrawingInfo> kv in _Drawings)
                {
                    kv.Value.Apply();
                }
            if (_DrawingsTable != null) _DrawingsTable.AcceptChanges();
        }
        static public void RejectChanges()
        {
            // Restores every row to its values at the last AcceptChanges, from LoadDrawingDataSet
            // or Apply; DrawingInfo objects are not touched here.
            if (_DrawingsTable != null) _DrawingsTable.RejectChanges();
        }
        static public void InitTeklaModel(Model model)
        {
            // A null model also drops the handler and the enumerator, so no handler outlives its
            // model.
            if (model == null)
            {
                _TSModel = null;
                _DrawingHand = null;
                _DrawingEnum = null;
                return;
            }
            _TSModel = model;
            // A non-null model gets a fresh DrawingHandler, while _DrawingEnum keeps its old value
            // until LoadDrawingList replaces it.
            _DrawingHand = new DrawingHandler();
        }
        static public void SetupGridColumn(DataGridView dgw)
        {
            foreach (KeyValuePair<string, DrawingColumnsInfo> kv in _Columns)
            {
                // A column added in the settings has no grid column until the next start.
                if (dgw.Columns[kv.Value.FieldName] == null) continue;
                dgw.Columns[kv.Value.FieldName].HeaderText = kv.Value.Title;
                // Service columns stay hidden even when marked Visible.
                dgw.Columns[kv.Value.FieldName].Visible = kv.Value.Visible && !kv.Value.IsServiceColumn;
                if (kv.Value.ColumnType == PropertyType.ptInt)
                {
                    // N0 shows integers with group separators and no decimals, e.g. 12345 as
                    // 12,345 under an English culture; N4 below gives doubles four decimals, e.g.
                    // 1.5 as 1.5000.
                    dgw.Columns[kv.Value.FieldName].DefaultCellStyle.Format = "N0";
                }
                else
                {
                    if (kv.Value.ColumnType == PropertyType.ptDouble)
                    {
                        dgw.Columns[kv.Value.FieldName].DefaultCellStyle.Format = "N4";
                    }
                }
                if (kv.Value.Name == "Mark")
                {
                    // With Programmatic sorting, a header click does not sort the Mark column by
                    // itself; code that handles the click has to sort it.
                    dgw.Columns[kv.Value.FieldName].SortMode = DataGridViewColumnSortMode.Programmatic;
                }
            }
        }
        #endregion Public methods
        #region Pathes properties
        static public string ModelDirectory
        {
            get
            {
                // Empty when no model is set, so the file paths below fall back to names without a
                // model folder.
                if (_TSModel != null) return _TSModel.GetInfo().ModelPath;
                return "";
            }
        }
        static public string ModelFilterDirecory
        {
            get
            {
                string model = ModelDirectory;
                if (model == "") return "";
                // The result ends with a backslash, which is why FilterStandartFileName appends
                // the file name without adding one.
                return string.Format("{0}\\{1}\\", model, Consts.FilterDir);
            }
        }
        static public string FilterStandartFileName
        {
            get
            {
                // With no model this is just Consts.FilterStandartFileName, a path relative to the
                // current directory.
                return string.Format("{0}{1}", ModelFilterDirecory, Consts.FilterStandartFileName);
            }
        }
        static public string ColumnsFile
        {
            get
            {
                // Without a model the result starts with a backslash, which means the root of the
                // current drive.
                return string.Format("{0}\\{1}", ModelDirectory, Consts.ColumnFileName);
            }
        }
        static public string ColorsFile
        {
            get
            {
                return string.Format("{0}\\{1}", ModelDirectory, Consts.ColorsFileName);
            }
        }
        #endregion Pathes properties

        #region Assembly
        static public void LoadAssemblies()
        {
            _Assemblies = new Dictionary<int, Assembly>();
            // Needs TSModel set; every assembly in the model is read once and cached until the
            // next call rebuilds the dictionary.
            ModelObjectEnumerator selected =  _TSModel.GetModelObjectSelector().GetAllObjectsWithType(Tekla.Structures.Model.ModelObject.ModelObjectEnum.ASSEMBLY);
            while (selected.MoveNext())
            {
                // Keyed by Identifier.ID; Add would throw on a repeated ID.
                _Assemblies.Add((selected.Current as Assembly).Identifier.ID, (selected.Current as Assembly));
            }
        }
        static public Assembly GetAssemblyById(int Id)
        {
            Assembly result =null;
            // An unknown ID returns null instead of throwing.
            if (_Assemblies == null) LoadAssemblies();
            if (_Assemblies.TryGetValue(Id, out result))
                return result;
            else return null;
        }
        #endregion Assembly
        #region Drawings

        static public void OpenDrawing(DrawingInfo di)
        {
            // Makes the given drawing the active one in Tekla, through the handler created for the
            // current model.
            _DrawingHand.SetActiveDrawing(di.Drawing);

        }
        static public void OpenDrawing(string key)
        {
            DrawingInfo di = null;
            // Keys not in _Drawings are ignored.
            if (_Drawings.TryGetValue(key, out di))
            {
                OpenDrawing(di);
            }
        }
        static public void PrintDrawing(DrawingInfo di)
        {
            PrintAttributes pa = new PrintAttributes();
            // Printing is skipped when the drawing is the currently active one; otherwise default
            // PrintAttributes are used.
            if (di.Drawing != _DrawingHand.GetActiveDrawing())
            {
                _DrawingHand.PrintDrawing(di.Drawing, pa);
            }
        }
        static public void PrintDrawing(string key)
        {
            DrawingInfo di = null;
            if (_Drawings.TryGetValue(key, out di))
            {
                PrintDrawing(di);
            }
        }
        static public void RefreshDrawing(string key)
        {
            DrawingInfo di = null;
            if (_Drawings.TryGetValue(key, out di))
            {
                // The key only decides whether the macro runs; the macro itself receives no
                // drawing.
                Operation.RunMacro("UpdateDrawing.cs");
            }
        }
        static public void RefreshDrawings(List<string> keys)
        {
            // Runs the same macro once for the whole list; the keys are not used.
            Operation.RunMacro("UpdateDrawing.cs");
        }
        #endregion Drawings
    }
}
