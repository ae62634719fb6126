/*
 * Wraps a Tekla drawing in an editable record that a grid row can show and write back, and adds
 * grid filtering, mark sorting and a one-value input dialog. DrawingInfo copies drawing fields and
 * configured user properties from the drawing in Load, and SetupDataRow pushes them into a
 * DataRow. On Apply it reads the edited row values back, and Save writes the changed ones to the
 * drawing and commits them with Modify. GridFilter collects drawing type and mark pairs, turns
 * them into a row filter expression and stores them as XML through FilterParams. MarkComparer
 * orders mark strings run by run, comparing letter runs as text and digit runs as numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Tekla.Structures.Drawing;
using GeometryModel = Tekla.Structures.Geometry3d;
using ModelObject = Tekla.Structures.Model.ModelObject;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    /// <summary>
    /// Holds a cached copy of one drawing's fields. _DrawingStatus records whether the drawing was
    /// loaded and whether a tracked setter changed it, and Save uses that status to decide what to
    /// write.
    /// </summary>
    public class DrawingInfo
    {
        int _Id = 0;
        String _Name = "";
        String _Title1 = "";
        String _Title2 = "";
        String _Title3 = "";
        String _Mark = "";        
        /// <summary>
        /// Load reads _OldNumber from the drawing's "list" user property. _NewNumber holds the
        /// edited value, which SaveProperties writes back to that same property.
        /// </summary>
        Int32? _OldNumber = null;
        DrawingTypeEnum _DrawingType;
        DateTime _ModificationDate;
        DateTime _IssuingDate;
        DateTime _CreationDate;
        bool _IsMasterDrawing;
        bool _IsLocked;
        bool _IsIssued;
        bool _IsFrozen;
        
        /// <summary>
        /// Starts as dsNoLoaded. Load sets dsLoaded, and the Name, Title, Mark and NewNumber
        /// setters switch it to dsModified.
        /// </summary>
        DrawinStatusEnum _DrawingStatus = DrawinStatusEnum.dsNoLoaded;

        Int32? _NewNumber = null;
        /// <summary>
        /// Null means the flag does not apply: the setter forces null for every drawing that is not
        /// an assembly drawing.
        /// </summary>
        bool? _CopyNumberInAssembly = false;

        Tekla.Structures.Drawing.Drawing _Drawing = null;
        DataRow _Row = null;

        /// <summary>
        /// Keyed by the column FieldName from ADMGlobal.Columns. Each entry keeps the user property
        /// name plus an old and a new value; LoadExtproperties fills the old value and
        /// ApplayExtProperties fills the new one.
        /// </summary>
        Dictionary<String, DrawingIntProperies> _iProperties = new Dictionary<string, DrawingIntProperies>();
        Dictionary<String, DrawingDoubleProperies> _dProperties = new Dictionary<string, DrawingDoubleProperies>();
        Dictionary<String, DrawingStringProperies> _sProperties = new Dictionary<string, DrawingStringProperies>();

        /// <summary>
        /// Loads at once. With a null drawing, Load only sets the status to dsNoLoaded.
        /// </summary>
        public DrawingInfo(Tekla.Structures.Drawing.Drawing drawing)
        {
            _Drawing = drawing;
            Load();        
        }

        public DrawingInfo():this(null)
        {
        }

        /// <summary>
        /// Assigning a drawing here does not call Load, so the cached fields keep their previous
        /// values until Load or ClearChanges runs.
        /// </summary>
        public Tekla.Structures.Drawing.Drawing Drawing
        {
            get
            {
                return _Drawing;
            }
            set
            {
                _Drawing = value;
            }
        }

        public String  Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Assigning the same string leaves the status untouched, so writing unchanged row
                // values back in Apply does not by itself mark the drawing modified.
                if (_Name != value)
                {
                    _Name = value;
                        _DrawingStatus = DrawinStatusEnum.dsModified;              
                }
            }
        }

        public String Title1
        {
            get
            {
                return _Title1;
            }
            set
            {
                // Same change check as Name: only a different value flags the record as modified.
                if (_Title1 != value)
                {
                    _Title1 = value;
                    _DrawingStatus = DrawinStatusEnum.dsModified;
                }
            }
        }

        public String Title2
        {
            get
            {
                return _Title2;
            }
            set
            {
                if (_Title2 != value)
                {
                    _Title2 = value;
                    _DrawingStatus = DrawinStatusEnum.dsModified;
                }
            }
        }

        public String Title3
        {
            get
            {
                return _Title3;
            }
            set
            {
                if (_Title3 != value)
                {
                    _Title3 = value;
                    _DrawingStatus = DrawinStatusEnum.dsModified;
                }
            }
        }

        public String Mark
        {
            get
            {
                return _Mark;
            }
            set
            {
                if (_Mark != value)
                {
                    _Mark = value;
                    _DrawingStatus = DrawinStatusEnum.dsModified;
                }
            }
        }

        public Int32? OldNumber
        {
            get
            {
                return _OldNumber;
            }
        }

        /// <summary>
        /// This setter and the flag and date setters below change only the cached copy. They never
        /// mark the record modified, and SaveProperties never writes them back to the drawing.
        /// </summary>
        public bool IsFrozen
        {
            get
            {
                return _IsFrozen;
            }
            set
            {
                _IsFrozen = value;
            }
        }
        
        public bool IsIssued
        {
            get
            {
                return _IsIssued;
            }
            set
            {
                _IsIssued = value;
            }
        }

        public bool IsLocked
        {
            get
            {
                return _IsLocked;
            }
            set
            {
                _IsLocked = value;
            }
        }

        public bool IsMasterDrawing
        {
            get
            {
                return _IsMasterDrawing;
            }
            set
            {
                _IsMasterDrawing = value;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                _CreationDate = value;
            }
        }


        public DateTime IssuingDate
        {
            get
            {
                return _IssuingDate;
            }
            set
            {
                _IssuingDate = value;
            }
        }

        public DateTime ModificationDate
        {
            get
            {
                return _ModificationDate;
            }
            set
            {
                _ModificationDate = value;
            }
        }

        public int ID
        {
            get
            {
                return _Id;
            }
        }

        /// <summary>
        /// Unlike the string setters, this marks the record modified even when the value is the
        /// same, including when Apply assigns null.
        /// </summary>
        public Int32? NewNumber
        {
            get
            {
                return _NewNumber;
            }
            set
            {
                _NewNumber = value;
                _DrawingStatus = DrawinStatusEnum.dsModified;
            }
        }

        public DrawingTypeEnum DrawingType
        {
            get
            {
                return _DrawingType;
            }
        }

        /// <summary>
        /// With no drawing attached it reports up to date rather than failing.
        /// </summary>
        public DrawingUpToDateStatus UpToDateStatus
        {
            get
            {
                if (_Drawing != null)
                    return _Drawing.UpToDateStatus;
                else
                    return DrawingUpToDateStatus.DrawingIsUpToDate;
            }
        }

        /// <summary>
        /// Maps the type to the one-letter code that SetupDataRow stores in the row's DrawingType
        /// column and that ToString uses in its key; dtDetail gives "W". Any other enum value
        /// yields an empty string.
        /// </summary>
        public String DrawingTypeTitle
        {
            get
            {
                String strTypeTitle = "";
                switch (_DrawingType)
                {
                    case DrawingTypeEnum.dtAssemblyDrawing:
                        strTypeTitle = "A";
                        break;
                    case DrawingTypeEnum.dtGADrawing:
                        strTypeTitle = "G";
                        break;
                    case DrawingTypeEnum.dtMultiDrawing:
                        strTypeTitle = "M";
                        break;
                    case DrawingTypeEnum.dtDetail:
                        strTypeTitle = "W";
                        break;
                }
                return strTypeTitle;
            }
        }

        public bool? CopyNumberInAssembly
        {
            get
            {
                return _CopyNumberInAssembly;
            }

            set
            {
                // Non-assembly drawings always get null, whatever value is assigned. For assembly
                // drawings a null value is stored as false, so an assembly drawing never holds
                // null here.
                if (DrawingType != DrawingTypeEnum.dtAssemblyDrawing)
                {
                    _CopyNumberInAssembly = null;
                    return;
                }
                
                if (value == null)
                    _CopyNumberInAssembly = false;
                else
                    _CopyNumberInAssembly = value;
            }
        }

        public Dictionary<String, DrawingIntProperies> iProperties
        {
            get
            {
                return _iProperties;
            }
        }
        
        public Dictionary<String, DrawingDoubleProperies> dProperties
        {
            get
            {
                return _dProperties;
            }
        }
        
        public Dictionary<String, DrawingStringProperies> sProperties
        {
            get
            {
                return _sProperties;
            }
        }

        public DrawinStatusEnum Status
        {
            get
            {
                return _DrawingStatus;
            }
        }

        public DataRow Row
        {            
            get
            {
                return _Row;

            }
            set
            {
                _Row = value;
            }
        }

        /// <summary>
        /// Returns the model assembly's ID for assembly drawings and -1 for every other type. The
        /// cast relies on the type having been set by Load from the drawing's actual class.
        /// </summary>
        public int AssemblyId
        {
            get
            {
                if (_DrawingType == DrawingTypeEnum.dtAssemblyDrawing)
                    return ((_Drawing as AssemblyDrawing).AssemblyIdentifier).ID;

                return -1;
            }
        }

        /// <summary>
        /// Refreshes every cached field from the drawing and discards edits. Each call takes a new
        /// ID from ADMGlobal.NextDrawingId, resets NewNumber to null and rebuilds the extra
        /// property dictionaries.
        /// </summary>
        public void Load()
        {
            if (_Drawing != null)
            {
                _Id = ADMGlobal.NextDrawingId;
                _Name = _Drawing.Name;
                _Title1 = _Drawing.Title1;
                _Title2 = _Drawing.Title2;
                _Title3 = _Drawing.Title3;
                _Mark = _Drawing.Mark;
                _CreationDate = _Drawing.CreationDate;
                _ModificationDate = _Drawing.ModificationDate;
                _IssuingDate = _Drawing.IssuingDate;
                _IsFrozen = _Drawing.IsFrozen;
                _IsIssued = _Drawing.IsIssued;
                _IsLocked = _Drawing.IsLocked;
                _IsMasterDrawing = _Drawing.IsMasterDrawing;
                
                int iValue = 0;

                // If the "list" property cannot be read, iValue stays 0, so OldNumber becomes 0
                // rather than null.
                if (_Drawing.GetUserProperty("list", ref iValue))
                    _OldNumber = iValue;
                else
                    _OldNumber = iValue;

                
                // Any drawing class other than assembly, GA or multi drawing falls through to
                // dtDetail.
                if (_Drawing is Tekla.Structures.Drawing.AssemblyDrawing)
                    _DrawingType = DrawingTypeEnum.dtAssemblyDrawing;
                else if (_Drawing is Tekla.Structures.Drawing.GADrawing)
                    _DrawingType = DrawingTypeEnum.dtGADrawing;
                else if (_Drawing is Tekla.Structures.Drawing.MultiDrawing)
                    _DrawingType = DrawingTypeEnum.dtMultiDrawing;
                else
                    _DrawingType = DrawingTypeEnum.dtDetail;
                
                
                // Must follow the type detection above, because the CopyNumberInAssembly setter
                // checks DrawingType. Through that setter these assignments end as false for
                // assembly drawings and null for all others.
                if (DrawingType == DrawingTypeEnum.dtAssemblyDrawing)
                    CopyNumberInAssembly = false;
                else
                    CopyNumberInAssembly = null;
                    
                    
                    
                // The fields above are assigned directly rather than through the setters, so
                // loading never flags the record as modified; only after that is the status set to
                // dsLoaded.
                _DrawingStatus = DrawinStatusEnum.dsLoaded;
                _NewNumber = null;

                LoadExtproperties();

            }
            else
            {
                _DrawingStatus = DrawinStatusEnum.dsNoLoaded;
            }
        }

        /// <summary>
        /// Pulls edits from the bound DataRow into this object and saves them, but only when the
        /// row's RowState is Modified. Row must be set beforehand, otherwise nothing happens. The
        /// row needs Name, Title1 to Title3, NewNumber and CopyNumberInAssembly columns, plus one
        /// column for each extra property field.
        /// </summary>
        public void Apply()
        {
            if (IsModified())
            {
                // Values go through the setters, so only fields whose text actually differs switch
                // the status to dsModified. Mark is not read back from the row.
                Name = _Row["Name"].ToString();
                
                Title1 = _Row["Title1"].ToString();
                
                Title2 = _Row["Title2"].ToString();
                
                Title3 = _Row["Title3"].ToString();

                // NewNumber is assigned in both branches, so reaching this point always marks the
                // record modified and makes Save call SaveProperties. The unboxing cast requires
                // the column to hold Int32 values.
                if (_Row["NewNumber"] is System.DBNull)
                    NewNumber = null;
                else
                    NewNumber = (int)_Row["NewNumber"];

                // A DBNull cell leaves the current flag unchanged. For non-assembly drawings the
                // row value is ignored.
                if (_Row["CopyNumberInAssembly"] != System.DBNull.Value)
                {
                    if (DrawingType == DrawingTypeEnum.dtAssemblyDrawing)
                        CopyNumberInAssembly = Convert.ToBoolean(_Row["CopyNumberInAssembly"]);
                }

                // Must run before Save so that IsExtPropertiesModidied compares the new row values
                // against the loaded ones.
                ApplayExtProperties();

                Save();
            }
        }

        /// <summary>
        /// Copies each extra property's cell from the row into NewValue. Int and double cells map
        /// DBNull to null and must otherwise unbox to exactly int or double. String cells are
        /// converted with ToString, so a DBNull cell becomes an empty string.
        /// </summary>
        protected void ApplayExtProperties()
        {
            foreach (KeyValuePair<String, DrawingIntProperies> kvpair in iProperties)
            {
                if (_Row[kvpair.Key] is System.DBNull)
                    kvpair.Value.NewValue = null;
                else
                    kvpair.Value.NewValue = (int)_Row[kvpair.Key];
            }

            foreach (KeyValuePair<String, DrawingDoubleProperies> kvpair in dProperties)
            {
                if (_Row[kvpair.Key] is System.DBNull)
                    kvpair.Value.NewValue = null;
                else
                    kvpair.Value.NewValue = (double)_Row[kvpair.Key];
            }

            foreach (KeyValuePair<String, DrawingStringProperies> kvpair in sProperties)
            {
                kvpair.Value.NewValue = _Row[kvpair.Key].ToString();
            }
        }


        /// <summary>
        /// Calls Modify on the drawing to commit changes made through its property setters and
        /// SetUserProperty. A drawing must be attached.
        /// </summary>
        public void RefreshDrawing()
        {
            _Drawing.Modify();
        }
        
        /// <summary>
        /// Builds the three extra property dictionaries from the non-system columns in
        /// ADMGlobal.Columns. Each column's Name is the user property name, and its FieldName is
        /// both the dictionary key and the row column name. The drawing must not be null here.
        /// </summary>
        public void LoadExtproperties()
        {
            // A second load (ClearChanges) reads every property again.
            _iProperties.Clear();
            _dProperties.Clear();
            _sProperties.Clear();
            // заполняем значения
            foreach (KeyValuePair<String, DrawingColumnsInfo> kvpair in ADMGlobal.Columns)
            {
                if (kvpair.Value.IsSystem == false)
                {
                    switch (kvpair.Value.ColumnType)
                    {
                        case PropertyType.ptString:
                            {
                                String sValue = "";
                                // A string property that cannot be read is stored as an empty
                                // string, while unreadable int and double properties are stored as
                                // null. A repeated FieldName would make Add throw.
                                if (_Drawing.GetUserProperty(kvpair.Value.Name, ref sValue) == false)
                                    sValue = "";
                                _sProperties.Add(kvpair.Value.FieldName, new DrawingStringProperies(kvpair.Value.Name, sValue));
                            }
                            break;
                        case PropertyType.ptInt:
                            {
                                Int32? value = null;
                                int iValue = 0;
                                if (_Drawing.GetUserProperty(kvpair.Value.Name, ref iValue))
                                    value = iValue;

                                _iProperties.Add(kvpair.Value.FieldName, new DrawingIntProperies(kvpair.Value.Name, value));
                            }
                            break;
                        case PropertyType.ptDouble:
                            {
                                Double? value = null;
                                double dValue = 0;
                                if (_Drawing.GetUserProperty(kvpair.Value.Name, ref dValue))
                                    value = dValue;

                                _dProperties.Add(kvpair.Value.FieldName, new DrawingDoubleProperies(kvpair.Value.Name, value));
                            }
                            break;                            
                    }                    
                }
            }            
        }

        /// <summary>
        /// Writes the standard fields only when the status is dsModified, and the extra properties
        /// only when at least one of them changed. It then calls Modify once if either part was
        /// written.
        /// </summary>
        public void Save()
        {
            bool IsModified = false;
            if (_DrawingStatus == DrawinStatusEnum.dsModified)
            {
                IsModified = true;
                SaveProperties();
            }

            if (IsExtPropertiesModidied())
            {
                IsModified = true;
                SaveExtProperties();
            }

            if (IsModified)
                RefreshDrawing();
        }

        /// <summary>
        /// Every string property is written, even unchanged ones. Int and double properties with a
        /// null new value are skipped, so clearing a numeric cell leaves the drawing's stored value
        /// in place.
        /// </summary>
        protected void SaveExtProperties()
        {
            foreach (KeyValuePair<String, DrawingStringProperies> kvpair in sProperties)
                _Drawing.SetUserProperty(kvpair.Value.Name, kvpair.Value.NewValue);            

            foreach (KeyValuePair<String, DrawingIntProperies> kvpair in iProperties)
            {
                if (kvpair.Value.NewValue!=null)
                    _Drawing.SetUserProperty(kvpair.Value.Name, kvpair.Value.NewValue.Value);
            }

            foreach (KeyValuePair<String, DrawingDoubleProperies> kvpair in dProperties)
            {
                if (kvpair.Value.NewValue != null)
                    _Drawing.SetUserProperty(kvpair.Value.Name, kvpair.Value.NewValue.Value);
            }
        }

        /// <summary>
        /// Copies the titles and the name to the drawing object. The number goes to the "list"
        /// property only when NewNumber has a value. For an assembly drawing with
        /// CopyNumberInAssembly true, the same number is also stored as text in the assembly's
        /// DRAW_NUMBER property.
        /// </summary>
        protected void SaveProperties()
        {
            _Drawing.Title1 = Title1;
            _Drawing.Title2 = Title2;
            _Drawing.Title3 = Title3;
            _Drawing.Name = Name;

            if (_NewNumber != null)
            {

                _Drawing.SetUserProperty("list", _NewNumber.Value);

                if ((DrawingType == DrawingTypeEnum.dtAssemblyDrawing) && (CopyNumberInAssembly == true))
                {
                    //исправляем номер в сборке

                    Tekla.Structures.Model.Assembly assembly = ADMGlobal.GetAssemblyById((_Drawing as AssemblyDrawing).AssemblyIdentifier.ID);

                    if (assembly != null)
                    {
                        assembly.SetUserProperty("DRAW_NUMBER", _NewNumber.ToString());
                        // The assembly is changed through the model API and committed by its own
                        // Modify call, separately from the drawing.
                        assembly.Modify();
                    }
                }
            }
        }


        /// <summary>
        /// Discards all unsaved edits by reloading from the drawing, which also assigns a new ID.
        /// </summary>
        public void ClearChanges()
        {
            Load();
        }

        /// <summary>
        /// Fills the bound row from the loaded (old) values and does nothing when Row is null.
        /// Extra int and double properties that were absent leave the row's existing cell as it
        /// was, while string properties are always written.
        /// </summary>
        public void SetupDataRow()
        {
            if (_Row != null)
            {
                _Row["Name"] = Name;
                _Row["Mark"] = Mark;
                _Row["Title1"] = Title1;
                _Row["Title2"] = Title2;
                _Row["Title3"] = Title3;

                _Row["OldNumber"] = OldNumber;
                _Row["DrawingType"] = DrawingTypeTitle;
                _Row["CreationDate"] = CreationDate;
                _Row["ModificationDate"] = ModificationDate;
                _Row["IssuingDate"] = IssuingDate;
                _Row["IsFrozen"] = IsFrozen;
                _Row["IsIssued"] = IsIssued;
                _Row["IsLocked"] = IsLocked;
                _Row["IsMasterDrawing"] = IsMasterDrawing;
                _Row["UpToDateStatus"] = UpToDateStatus;

                foreach (KeyValuePair<String, DrawingIntProperies> kvpair in _iProperties)
                {
                    if (kvpair.Value.OldValue != null)
                        _Row[kvpair.Key] = kvpair.Value.OldValue;
                }

                foreach (KeyValuePair<String, DrawingDoubleProperies> kvpair in _dProperties)
                {
                    if(kvpair.Value.OldValue != null)
                        _Row[kvpair.Key] = kvpair.Value.OldValue;
                }

                foreach (KeyValuePair<String, DrawingStringProperies> kvpair in _sProperties)
                    _Row[kvpair.Key] = kvpair.Value.OldValue;


                
            }
        }

        /// <summary>
        /// Depends on DataRow change tracking: a row counts as modified only after an edit and
        /// before AcceptChanges. A freshly added row has state Added, so it returns false.
        /// </summary>
        public bool IsModified()
        {
            return ((_Row != null) && (_Row.RowState == DataRowState.Modified));
        }

        /// <summary>
        /// Checks string, then double, then int properties, and stops at the first one that reports
        /// a change.
        /// </summary>
        public bool IsExtPropertiesModidied()
        {
            bool IsModified = false;
            foreach (KeyValuePair<String, DrawingStringProperies> kvpair in _sProperties)
            {
                if (kvpair.Value.IsModified())
                {
                    IsModified = true;
                    break;
                }
            }
            
            if (IsModified == false)
            {
                foreach (KeyValuePair<String, DrawingDoubleProperies> kvpair in _dProperties)
                {
                    if (kvpair.Value.IsModified())
                    {
                        IsModified = true;
                        break;
                    }
                }
            }
            
            if (IsModified == false)
            {
                foreach (KeyValuePair<String, DrawingIntProperies> kvpair in _iProperties)
                {
                    if (kvpair.Value.IsModified())
                    {
                        IsModified = true;
                        break;
                    }
                }
            }

            return IsModified;
        }

        /// <summary>
        /// Builds the same "type=mark" key that GridFilter uses for its dictionary; for example,
        /// type "A" and mark "B01" give "A=B01".
        /// </summary>
        public static string GetDrawingKey(String mark, String drawingtype)
        {
            return String.Format("{0}={1}", drawingtype, mark);
        }

        public override string ToString()
        {
            return GetDrawingKey(this.Mark, this.DrawingTypeTitle); ;
        }
    }

    /// <summary>
    /// One drawing type and mark pair that GridFilter matches rows against and writes to its XML
    /// file.
    /// </summary>
    public class FilterParams
    {
        String _Mark = "";
        String _DrawingType = "";

        public FilterParams(String mark, String drawingtype)
        {
            _Mark = mark;
            _DrawingType = drawingtype;
        }

        public FilterParams():this("","")
        {
        }

        public String Mark
        {
            get
            {
                return _Mark;
            }
            set
            {
                _Mark = value;
            }
        }

        public String DrawingType
        {
            get
            {
                return _DrawingType;
            }
            set
            {
                _DrawingType = value;
            }
        }

        /// <summary>
        /// A pair with either part empty is kept, but GetFilterString skips it when building the
        /// expression.
        /// </summary>
        public bool IsCorrect()
        {
            return (_Mark != "" && _DrawingType != "");
        }

        /// <summary>
        /// Values are escaped for XML; LoadFromFile reads them back from the same two
        /// attributes.
        /// </summary>
        public String GetXMLString()
        {
            return String.Format("<FilterParams DrawingType=\"{0}\" Mark=\"{1}\"></FilterParams>", System.Security.SecurityElement.Escape(_DrawingType), System.Security.SecurityElement.Escape(_Mark));
        }
    }

    /// <summary>
    /// Keeps a set of type and mark pairs keyed as "type=mark", plus an optional restriction to one
    /// drawing type, and turns them into a filter string.
    /// </summary>
    public class GridFilter
    {
        Dictionary<String, FilterParams> _Params = new Dictionary<string, FilterParams>();
        String _SelectedDrawingType = "";
        
        public GridFilter()
        {
        }

        public Dictionary<String, FilterParams> Params
        {
            get
            {
                return _Params;
            }
            set
            {
                _Params = value;
            }
        }

        public String SelectedDrawingType
        {
            get
            {
                return _SelectedDrawingType;
            }
            set
            {
                _SelectedDrawingType = value;
            }
        }

        public void ClearFilter()
        {
            _SelectedDrawingType = "";
            _Params.Clear();
        }
        
        /// <summary>
        /// A pair that is already present is ignored, because its key already exists.
        /// </summary>
        public void AddDrawingFilter(string mark, string drawingtype)
        {
            String dkey = String.Format("{0}={1}", drawingtype, mark);
            
            FilterParams filter = null;

            if(_Params.TryGetValue(dkey, out filter) == false)
                _Params.Add(dkey, new FilterParams(mark,drawingtype));
        }

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted literal of the filter
        /// expression, and turns null into an empty string; for example, B'1 becomes B''1.
        /// </summary>
        private static String EscapeFilterValue(String value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// With SelectedDrawingType "W" and pairs W=B01 and W=B04 the result is (DrawingType = 'W')
        /// and (((DrawingType = 'W') and (Mark = 'B01')) or ((DrawingType = 'W') and (Mark =
        /// 'B04'))). Pairs appear in dictionary enumeration order, and with neither part set the
        /// result is an empty string.
        /// </summary>
        public String GetFilterString()
        {
            String filter = ""; //'(DrawingType = 'W') and ((DrawingType = 'W') and (Mark = 'B01')) or ((DrawingType = 'W') and (Mark = 'B04'))'
            String mtfilter = "";

            if (_SelectedDrawingType != "")
                mtfilter = String.Format("(DrawingType = '{0}')", EscapeFilterValue(_SelectedDrawingType));

            String dfilter = "";
            foreach (KeyValuePair<String, FilterParams> param in _Params)
            {
                if (param.Value.IsCorrect())
                {
                    if (dfilter == "")
                        dfilter = String.Format("((DrawingType = '{0}') and (Mark = '{1}'))", EscapeFilterValue(param.Value.DrawingType), EscapeFilterValue(param.Value.Mark));
                    else
                        dfilter = dfilter = String.Format("{2} or ((DrawingType = '{0}') and (Mark = '{1}'))", EscapeFilterValue(param.Value.DrawingType), EscapeFilterValue(param.Value.Mark), dfilter);
                }
            }

            // The outer parentheses keep the or-chain grouped when it is joined to the type
            // condition with and.
            if (dfilter != "")
                dfilter = String.Format("({0})", dfilter);

            if ((mtfilter != "") && (dfilter != ""))
                filter = String.Format("{0} and {1}", mtfilter, dfilter);
            else if (mtfilter != "")
                filter = mtfilter;
            else if (dfilter != "")
                filter = dfilter;

            
            return filter;
        }

        /// <summary>
        /// Builds the XML as text and parses it before saving, with a Properties root holding one
        /// FilterParams element per pair. SelectedDrawingType is not stored.
        /// </summary>
        public void SaveToFile(String path)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();

            String fsctr = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Properties>{0}</Properties>";
            
            String xmlparamstr = "";
            foreach (KeyValuePair<String, FilterParams> param in _Params)
            {
                String xmlstr = param.Value.GetXMLString();

                if (xmlparamstr != "")
                    xmlparamstr = String.Format("{0}\n{1}", xmlparamstr, xmlstr);
                else
                    xmlparamstr = xmlstr;
            }

            fsctr = String.Format(fsctr, xmlparamstr);

            xmldoc.LoadXml(fsctr);

            xmldoc.Save(path);

        }


        /// <summary>
        /// A missing file leaves the current filter unchanged. The new set replaces _Params only
        /// after every element has been read, so a failure shows an error message and keeps the old
        /// pairs. Elements without Mark or DrawingType attributes throw and end up in that same
        /// error path.
        /// </summary>
        public void LoadFromFile(String path)
        {
            if (System.IO.File.Exists(path))
            {
                Dictionary<String, FilterParams> pparams = new System.Collections.Generic.Dictionary<string, FilterParams>();
                
                try
                {
                    System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                    // A null resolver stops loading from fetching external resources that the file
                    // references.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(path);

                    // The last child is taken as the root, which is the Properties element when
                    // the file holds the declaration followed by that single element, as
                    // SaveToFile writes it.
                    System.Xml.XmlNode node = xmldoc.LastChild;

                    String mark, drawingtype, dkey;
                    FilterParams filter;

                    foreach (System.Xml.XmlNode fprops in node.ChildNodes)
                    {
                        mark = fprops.Attributes["Mark"].Value;
                        drawingtype = fprops.Attributes["DrawingType"].Value;
                        dkey = String.Format("{0}={1}", drawingtype, mark);

                        filter = null;
                        if (pparams.TryGetValue(dkey, out filter) == false)
                            pparams.Add(dkey, new FilterParams(mark, drawingtype));
                    }

                    _Params = pparams;

                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(MessageComm.Не_удалось_загрузить_настройки_фильтра.Get(), MessageErr.Ошибка.Get(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
    }

    /// <summary>
    /// Non-generic comparer that orders marks so that embedded numbers sort by value; for example,
    /// B2 sorts before B10.
    /// </summary>
    public class MarkComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Maps upper-case Latin letters to the Cyrillic letters they look like, so that both
        /// spellings of a mark become one string.
        /// </summary>
        private String Rplc(String x)
        {

            String s = x.ToUpper();

            //A - А
            s = s.Replace("A", "А");
            //H - Н
            s = s.Replace("H", "Н");
            //K
            s = s.Replace("K", "К");
            //E - Е
            s = s.Replace("E", "Е");
            //T - Т
            s = s.Replace("T", "Т");
            //'Y'
            s = s.Replace("Y", "У");
            //O - О
            s = s.Replace("O", "О");
            //C - С
            s = s.Replace("C", "С");
            //B - В
            s = s.Replace("B", "В");

            return s;
        }

        /// <summary>
        /// True only when every character is a Latin letter. An empty string also returns true,
        /// because nothing fails to match the pattern; IsRus below works the same way for the
        /// Cyrillic range а-я and А-Я.
        /// </summary>
        public bool IsEng(string strToCheck)
        {
            System.Text.RegularExpressions.Regex objAlphaPattern = new System.Text.RegularExpressions.Regex("[^a-zA-Z]");
            return !objAlphaPattern.IsMatch(strToCheck);
        }

        public bool IsRus(string strToCheck)
        {
            System.Text.RegularExpressions.Regex objAlphaPattern = new System.Text.RegularExpressions.Regex("[^а-яА-Я]");
            return !objAlphaPattern.IsMatch(strToCheck);
        }

        /// <summary>
        /// Switches the thread culture to ru-RU for the comparison and restores the previous
        /// culture before each return, so the culture-aware CompareTo calls below use Russian
        /// ordering. Arguments that are not strings compare as equal.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            System.Globalization.CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;

            System.Globalization.CultureInfo newCI = new System.Globalization.CultureInfo("ru-Ru");
            System.Threading.Thread.CurrentThread.CurrentCulture = newCI;

            String xStr = x as String;
            if (xStr == null)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
                return 0;
            }

            String yStr = y as String;
            if (yStr == null)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
                return 0;
            }


            int lenghtX = xStr.Length;
            int lenghtY = yStr.Length;

            int xIndex = 0;
            int yIndex = 0;

            // Walks both strings in step. Each pass takes the next run of digits or the next run
            // of non-digits from each side and compares the two runs.
            while (xIndex < lenghtX && yIndex < lenghtY)
            {
                char leftChar = xStr[xIndex];
                char rightChar = yStr[yIndex];

                // Get a sequence of non-numerics or numerics

                char[] leftChars = new Char[lenghtX];
                int leftCharsIndex = 0;
                while (true)
                {
                    leftChars[leftCharsIndex++] = leftChar;
                    xIndex++;
                    if (xIndex >= lenghtX)
                        break;

                    leftChar = xStr[xIndex];
                    if (char.IsDigit(leftChar) != char.IsDigit(leftChars[0]))
                        break;
                }

                char[] rightChars = new Char[lenghtY];
                int rightCharsIndex = 0;
                while (true)
                {
                    rightChars[rightCharsIndex++] = rightChar;
                    yIndex++;
                    if (yIndex >= lenghtY)
                        break;

                    rightChar = yStr[yIndex];
                    if (char.IsDigit(rightChar) != char.IsDigit(rightChars[0]))
                        break;
                }

                String leftStr = new string(leftChars);
                String rightStr = new string(rightChars);

                int result; // the result of the comparison 
                // A numeric comparison needs both runs to be digits; a digit run set against a
                // letter run goes to the text branch. Equal numbers give 0, so the loop continues
                // with the next runs.
                if (char.IsDigit(leftChars[0]) && char.IsDigit(rightChars[0]))
                {
                    // Numeric comparison, of digit runs of any length
                    System.Numerics.BigInteger leftNumber = System.Numerics.BigInteger.Parse(leftStr);
                    System.Numerics.BigInteger rightNumber = System.Numerics.BigInteger.Parse(rightStr);

                    result = leftNumber.CompareTo(rightNumber);
                }
                else
                {
                    // Non-numerics
                    result = 0; ;
                    leftStr = leftStr.ToUpper();
                    rightStr = rightStr.ToUpper();

                    #region Если переменные отличаются - мы попытаемся адаптировать их

                    // At the first differing character, a Cyrillic letter sorts before a Latin one
                    // and a Latin letter after a Cyrillic one. Any other pair uses culture-aware
                    // string comparison.
                    for (int i = 0; i < lenghtX && i < lenghtY; i++)
                    {
                        if (leftStr[i] != rightStr[i])
                        {

                            if ((IsRus(leftStr[i].ToString()) == true) && (IsEng(rightStr[i].ToString()) == true))
                                result = -1;
                            else if ((IsEng(leftStr[i].ToString()) == true) && (IsRus(rightStr[i].ToString()) == true))
                                result = 1;
                            else
                            {
                                result = leftStr[i].ToString().CompareTo(rightStr[i].ToString());
                            }
                            break;
                        }
                    }
                    // If no character differed in the shared part, the whole upper-cased runs are
                    // compared.
                    if (result == 0)
                        result = leftStr.CompareTo(rightStr);
                    #endregion
                }

                if (result != 0)
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
                    return result;
                }
            }
            System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
            // Reached when one string runs out before any run decided the order. The difference of
            // the full lengths makes the shorter mark sort first, for example 7 characters against
            // 9 gives -2.
            return lenghtX - lenghtY;
        }
    }

    /// <summary>
    /// Small dialog for entering one value. Its buttons set DialogResult OK or Cancel, and Enter
    /// and Esc trigger them through AcceptButton and CancelButton.
    /// </summary>
    public class SetupValueForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        public SetupValueForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the text box content as it is, without trimming or validation.
        /// </summary>
        public String Value
        {
            get
            {
                return tbValue.Text;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupValueForm));
            this.laValue = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // laValue
            // 
            this.laValue.AutoSize = true;
            this.laValue.Location = new System.Drawing.Point(3, 8);
            this.laValue.Name = "laValue";
            this.laValue.Size = new System.Drawing.Size(55, 13);
            this.laValue.TabIndex = 0;
            this.laValue.Text = "Значение";
            // 
            // tbValue
            // 
            this.tbValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbValue.Location = new System.Drawing.Point(64, 5);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(456, 20);
            this.tbValue.TabIndex = 1;
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(6, 34);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Отмена";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Location = new System.Drawing.Point(445, 34);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 3;
            this.bOk.Text = "Применить";
            this.bOk.UseVisualStyleBackColor = true;
            // 
            // SetupValueForm
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(524, 62);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.laValue);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 100);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(16, 100);
            this.Name = "SetupValueForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Устанока значения";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label laValue;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
    }
}
