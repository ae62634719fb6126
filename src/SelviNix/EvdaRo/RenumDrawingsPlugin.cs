/*
 * Loads the drawings of the open Tekla Structures model into a RenumDrawingComponent and wires its
 * Apply action to write new numbers back. Setup enumerates the drawings once, gives each a running
 * ID in enumeration order, and reads its current number with GetNumber from the field chosen in
 * the RDS settings. The Apply delegate enumerates again and matches drawings to rows by that ID.
 * It writes only where the drawing's number still equals the row's OldNumber.
 */
using System;
using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using SelviNix.EvdaRo.RenumDrawings;

namespace SelviNix.EvdaRo
{
    /// <summary>
    /// Creates a plugin with no data and forwards the component to its Setup, returning whether
    /// loading succeeded.
    /// </summary>
    public class RenumDrawingsPluginSetup
    {
        #region Variables
        private RenumDrawingsPlugin RDP;
        #endregion Variables

        #region Constructors

        public RenumDrawingsPluginSetup()
        {
            RDP = new RenumDrawingsPlugin(null);
        }

        #endregion Constructors

        #region Methods

        public bool Setup(RenumDrawingComponent RDC)
        {
            return RDP.Setup(RDC);
        }

        #endregion Methods
    }


    public class PluginData
    {
        #region Constructors

        public PluginData()
        {
        }

        #endregion Constructors
    }

    public class RenumDrawingsPlugin
    {
        #region Fields

        private PluginData data;
        private Model _TSModel = null;
        private DrawingHandler _DH = null;
        private DrawingEnumerator _DE = null;

        #endregion Fields

        #region Properties

        private PluginData Data
        {
            get { return data; }
            set { data = value; }
        }

        #endregion Properties

        #region Constructors

        public RenumDrawingsPlugin(PluginData data)
        {
            Data = data;
        }

        #endregion Constructors

        #region Public methods
        public bool Setup(RenumDrawingComponent RDC)
        {
            // While the static flag is true, a second load is refused. The flag is set before the
            // model is touched.
            if (RenumDrawingComponent.IsLoaded) return false;
            RenumDrawingComponent.IsLoaded = true;

            _TSModel = new Model();
            _DH = new DrawingHandler();
            try
            {
                // Any exception from enumerating or adding rows is caught below, and Setup returns
                // false. The delegate body runs later, so it lies outside this try.
                _DE = _DH.GetDrawings();

                // The flag stays set until SetupControls, whose RestoreFilter clears it and
                // applies the saved filter once.
                RDC.StopSetupFilter = true;
                RDC.ClearFilter();

                int number;
                int id = 0;
                string type;
                while (_DE.MoveNext())
                {
                	// IDs start at 1 and follow enumeration order. Apply counts the same way, so
                	// it depends on GetDrawings returning the drawings in the same order.
                	id++;
	                // Any drawing that is not one of the three checked classes counts as W.
	                type = "W";
	                if (_DE.Current is AssemblyDrawing) type = "A";
	                else if (_DE.Current is GADrawing) type = "G";
	                else if (_DE.Current is MultiDrawing) type = "M";
	                number = GetNumber(_DE.Current);
	                RDC.AddDrawing(new DrawingInfo(id, _DE.Current.Name, _DE.Current.Title1, _DE.Current.Mark, number, type));
                }
                RDC.SetupControls();
                RDC.RestoreSortOrder();
                // The delegate captures id, number and the plugin fields. Apply therefore reuses
                // this Model and DrawingHandler, and it resets id itself.
                RDC.ApplyInfo = delegate(RenumDrawingComponent sender)
                {
                    RDC.SaveFilter();
                    RDC.StopSetupFilter = true;
                    // Clearing refills Drawings from the master list, so rows hidden by the filter
                    // are written too.
                    RDC.ClearFilter();
                    _DE = _DH.GetDrawings();
                    DrawingInfo i_Info = null;
                    id = 0;
                    while (_DE.MoveNext())
                    {
                    	id++;
	                    number = GetNumber(_DE.Current);
	                    for (int j = 0; j < RDC.Drawings.Count; j++)
	                    {
	                        i_Info = (DrawingInfo)RDC.Drawings[j];
	                        // The drawing is skipped if its number now differs from the one read
	                        // at load or at the last Apply. Numbers changed outside this window
	                        // are therefore not overwritten.
	                        if (i_Info.ID == id && number != i_Info.OldNumber)
	                            break;
	                        if (i_Info.ID == id)
	                        {
	                            // Rows that Renum never numbered are left as they are.
	                            if (i_Info.NewNumber != null)
	                            {
	                                if (i_Info.CopyNumberInAssembly != null && (bool)i_Info.CopyNumberInAssembly &&
	                                    _DE.Current is AssemblyDrawing)
	                                {
	                                    // Every assembly in the model is scanned. Each assembly
	                                    // whose identifier matches the drawing's assembly gets
	                                    // DRAW_NUMBER set and saved.
	                                    var en = _TSModel.GetModelObjectSelector().GetAllObjectsWithType(Tekla.Structures.Model.ModelObject.ModelObjectEnum.ASSEMBLY);
	                                    while (en.MoveNext())
	                                    {
	                                        if (en.Current.Identifier.ID == (_DE.Current as AssemblyDrawing).AssemblyIdentifier.ID)
	                                        {
	                                            (en.Current as Assembly).SetUserProperty("DRAW_NUMBER", i_Info.NewNumber.ToString());
	                                            (en.Current as Assembly).Modify();
	                                        }
	                                    }
	                                }
	                                // The number goes into the same field that GetNumber reads.
	                                // For a user property, the string form is tried first, then
	                                // int, then double, stopping at the first SetUserProperty that
	                                // returns true.
	                                if (RDS.Default.UseFieldType == eUseFieldType.ИмяЧертежа)
	                                    _DE.Current.Name = i_Info.NewNumber.ToString();
	                                else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок1)
	                                    _DE.Current.Title1 = i_Info.NewNumber.ToString();
	                                else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок2)
	                                    _DE.Current.Title2 = i_Info.NewNumber.ToString();
	                                else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок3)
	                                    _DE.Current.Title3 = i_Info.NewNumber.ToString();
	                                else if (!_DE.Current.SetUserProperty(RDS.Default.NumberField, i_Info.NewNumber.ToString()) &&
	                                        !_DE.Current.SetUserProperty(RDS.Default.NumberField, (int)i_Info.NewNumber))
	                                        _DE.Current.SetUserProperty(RDS.Default.NumberField, (double)i_Info.NewNumber);
	                                _DE.Current.Modify();
	                                // The written number is the one a later Apply finds.
	                                i_Info.OldNumber = (int)i_Info.NewNumber;
	                            }
	                            // The search stops at the first row with this ID, whether or not
	                            // that row was written.
	                            break;
	                        }
	                    }
                    }
                    // The filter is reapplied after writing.
                    RDC.StopSetupFilter = false;
                    // This restores the filter index that SaveFilter stored at the start of Apply.
                    RDC.RestoreFilter();
                };
                return true;
            }
            catch
            {
                MessageBox.Show(MessageComm.Для_работы_с_нумератором_чертежей_необходимо_открыть_проект_Tekla_Structures.Get());
                return false;
            }
        }

        /// <summary>
        /// Returns the number from the configured field, or -1 when it cannot be read. A
        /// non-numeric text such as "A12" makes Convert.ToInt32 throw, and the catch returns -1. A
        /// null text gives 0.
        /// </summary>
        public int GetNumber(Drawing dr)
        {
            try
            {
                if (RDS.Default.UseFieldType == eUseFieldType.ИмяЧертежа)
                {
                    return Convert.ToInt32(dr.Name);
                }
                else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок1)
                {
                    return Convert.ToInt32(dr.Title1);
                }
                else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок2)
                {
                    return Convert.ToInt32(dr.Title2);
                }
                else if (RDS.Default.UseFieldType == eUseFieldType.Заголовок3)
                {
                    return Convert.ToInt32(dr.Title3);
                }
                else
                {
                    string i_UP = "";
                    int i_UPInt = 0;
                    double i_UPDouble = 0d;
                    // A user property is tried as string, then int, then double. A double is
                    // rounded to nearest with halves to even, so 12.6 gives 13 and 12.5 gives 12.
                    // If no form is found the result is -1, and Apply then compares -1 with
                    // OldNumber as it would any other number.
                    if (dr.GetUserProperty(RDS.Default.NumberField, ref i_UP))
                    {
                        return Convert.ToInt32(i_UP);
                    }
                    else if (dr.GetUserProperty(RDS.Default.NumberField, ref i_UPInt))
                    {
                        return i_UPInt;
                    }
                    else if (dr.GetUserProperty(RDS.Default.NumberField, ref i_UPDouble))
                    {
                        return Convert.ToInt32(i_UPDouble);
                    }
                    else return -1;
                }
            }
            catch
            {
                return -1;
            }
        }
        #endregion Public methods
    }
}
