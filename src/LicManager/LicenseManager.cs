/*
 * Tracks a license flag for each model type of a data source's active model, and applies demo-mode
 * row limits when a license is missing. The constructor hands the data source delegates for
 * checking and requesting a license. It then requests a license for the active model, starts a
 * recurring five-minute confirmation timer, and warns if table row counts exceed the demo caps.
 * Native calls go through LicenseWrapperSimple, which offsets the request result so that zero
 * means success. OnModelTypeChanged must be called after the active model changes, and
 * ReleaseLockedLicenses returns held module licenses and stops the timer. CanSaveDocument reruns
 * every limit check to decide whether saving is allowed.
 */
using LANNOLOR.Amelia.DataModule.Interface;
using LANNOLOR.Amelia.DataModule.Services.DataSource;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Properties;
using System.Collections.Generic;
using System.Text;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LANNOLOR.Amelia.DataModule.Services.LicManager
{
	/// <summary>
	/// Class to wrap calls to license manager aka LockIt.
	/// </summary>
	/// <remarks>
	/// Is a wrapper for functions in the ams2004 compiled c++ code.
	/// </remarks>
	[Serializable]
	internal class LicenseManager
	{
		#region fields
        /// <summary>
        /// Demo caps are compared with a strict greater-than against table row counts, so a count
        /// equal to the cap is still allowed; for example, 3 rows in msm_Node pass and 4 fail.
        /// </summary>
        private const int NO_DEMO_NODES = 3;
        private const int NO_DEMO_LINKS = 3;
        /// <summary>
        /// Compared against the summed row counts of four structure tables in
        /// NoOfDemoStructuresExceeded.
        /// </summary>
        private const int NO_DEMO_STRUCTURES = 1; //only one in total WEIR + PUMP + VALVE + ORIFICE
        private const int NO_DEMO_RR_CATCHMENTS = 1;
        /// <summary>
        /// Only the CS_MIKE1D branch of NoOfDemoSimulationPeriodExceeded compares an actual period
        /// against a day cap; the other branches only report their cap through the out parameter.
        /// </summary>
        private const int NO_DEMO_SIMULATION_PERIOD_CS = 183; //6 months
        private const int NO_DEMO_SIMULATION_PERIOD_WD = 28; //28 days
        private const int NO_DEMO_CROSSSECTIONS = 10;

        /// <summary>
        /// One flag per model type. Only the active model's flag is ever requested, so the flags
        /// for other types keep whatever value they last had.
        /// </summary>
        private bool haveLicense_MIKEURBAN;
        private bool haveLicense_CS_MIKE1D;
        private bool haveLicense_CS_SWMM;
        private bool haveLicense_WD_EPANET;

        private readonly BaseDataSource _dataSource;
        /// <summary>
        /// This is a Windows Forms timer, so timer_Tick is raised on the thread running the message
        /// loop.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// 5 × 60 × 1000 = 300000 milliseconds, the unit Timer.Interval expects.
        /// </summary>
        private const int interval = 5 * 60 * 1000; // 5 minute recheck interval
		#endregion
		#region constructor
		public LicenseManager(IDataSource dataSource)
		{
            // The cast throws InvalidCastException unless the data source is a BaseDataSource. The
            // delegates are attached before Initialize, so the data source can already call
            // HaveLicense or RequestLicense.
            _dataSource = (BaseDataSource) dataSource;
            _dataSource.HaveLic = HaveLicense;
            _dataSource.RequestLic = RequestLicense;
            // Flags start false because RequestLicense only calls the native request while the
            // active model's flag is false.
            haveLicense_MIKEURBAN = false;
            haveLicense_CS_MIKE1D = false;
            haveLicense_CS_SWMM = false;
            haveLicense_WD_EPANET = false;
            Initialize();
        }
        private void Initialize()
        {
            // If LockLicForSimType throws (for an unknown model type, or when the native library
            // cannot be loaded), the timer is never started and the limit check is skipped. The
            // exception only appears as a message box, so construction still completes.
            try
            {
                LockLicForSimType();
                timer.Interval = interval;
                timer.Tick += timer_Tick;
                timer.Start();

                // Runs after the request so that the demo checks see the flag just obtained.
                CheckIfHiddenDataExceedsLimit();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Requests a license for the active model only. RequestLicense already stores its result
        /// in the same field, so the assignment here repeats that value. Any option outside the
        /// four known ones throws NotImplementedException.
        /// </summary>
        internal void LockLicForSimType()
        {
            switch (_dataSource.ActiveModel)
            {
                case Interface.DataType.MUModelOption.CS_MIKE1D:
                    haveLicense_CS_MIKE1D = RequestLicense();
                    break;

                case Interface.DataType.MUModelOption.CS_SWMM:
                    haveLicense_CS_SWMM = RequestLicense();
                    break;

                case Interface.DataType.MUModelOption.WD_EPANET:
                    haveLicense_WD_EPANET = RequestLicense();
                    break;

                case Interface.DataType.MUModelOption.MIKEURBAN:
                    haveLicense_MIKEURBAN = RequestLicense();
                    break;

                default:
                    throw new NotImplementedException("Unexpected MIKE URBAN type");
            }
        }

        /// <summary>
        /// Call this after the data source's active model changes. The new type is requested
        /// (licenses already held for other types are kept), and the demo limits are rechecked for
        /// it.
        /// </summary>
        public void OnModelTypeChanged()
        {
            LockLicForSimType();

            CheckIfHiddenDataExceedsLimit();
        }
        /// <summary>
        /// Builds one warning per exceeded limit for the active model and shows them together in a
        /// single warning box. Nothing is shown when no limit is exceeded, and the MIKEURBAN option
        /// adds no checks.
        /// </summary>
        private void CheckIfHiddenDataExceedsLimit()
        {
            var stringList = new List<string>();
            int limit;

            switch (_dataSource.ActiveModel)
            {
                case Interface.DataType.MUModelOption.CS_MIKE1D:
                    // limit is reused as the out target for each check, and each call overwrites
                    // it before its message is formatted. Example: without a CS_MIKE1D license and
                    // with 5 rows in msm_Node, 5 > 3, so the message reports 3 allowed.
                    if (NoOfDemoRRCatchmentsExceeded(out limit))
                    {
                        var errorMessage = $"Number of (hidden) catchments exceeds Demo-mode limitation. ({limit} catchments allowed)";
                        stringList.Add(errorMessage);
                    }

                    if (NoOfDemoNodesExceeded(out limit))
                    {
                        var errorMessage = $"Number of (hidden) water users exceeds Demo-mode limitation. ({limit} water users allowed)";
                        stringList.Add(errorMessage);
                    }
                    if (NoOfDemoLinksExceeded(out limit))
                    {
                        var errorMessage = $"Number of (hidden) hydropower plants exceeds Demo-mode limitation. ({limit} hydropower plants allowed)";
                        stringList.Add(errorMessage);
                    }
                    if (NoOfDemoStructuresExceeded(out limit))
                    {
                        var errorMessage = $"Numbers of (hidden) reservoirs exceeds Demo-mode limitation. ({limit} reservoirs allowed)";
                        stringList.Add(errorMessage);
                    }

                    if (NoOfDemoCrossSectionsExceeded(out limit))
                    {
                        var errorMessage = $"Numbers of (hidden) reservoirs exceeds Demo-mode limitation. ({limit} reservoirs allowed)";
                        stringList.Add(errorMessage);
                    }
                    break;

                // Under CS_SWMM and WD_EPANET the same helpers are called, and they still test
                // haveLicense_CS_MIKE1D rather than this model's own flag.
                case Interface.DataType.MUModelOption.CS_SWMM:
                    if (NoOfDemoNodesExceeded(out limit))
                    {
                        var errorMessage = $"The total numbers of (hidden) structures exceeds Demo-mode limitation. ({limit} structures allowed)";
                        stringList.Add(errorMessage);
                    }
                    if (NoOfDemoLinksExceeded(out limit))
                    {
                        var errorMessage = $"The total numbers of (hidden) cross sections exceeds Demo-mode limitation. ({limit} cross sections allowed)";
                        stringList.Add(errorMessage);
                    }
                    break;

                case Interface.DataType.MUModelOption.WD_EPANET:
                    if (NoOfDemoNodesExceeded(out limit))
                    {
                        var errorMessage = $"The total numbers of (hidden) structures exceeds Demo-mode limitation. ({limit} structures allowed)";
                        stringList.Add(errorMessage);
                    }
                    if (NoOfDemoLinksExceeded(out limit))
                    {
                        var errorMessage = $"The total numbers of (hidden) cross sections exceeds Demo-mode limitation. ({limit} cross sections allowed)";
                        stringList.Add(errorMessage);
                    }
                    break;

                case Interface.DataType.MUModelOption.MIKEURBAN:
                    //nothing to check in MIKE URBAN
                    break;

                default:
                    throw new NotImplementedException("Unexpected MIKE URBAN type");
            }

            // Messages are joined with CRLF so each appears on its own line; passing null as the
            // owner shows the box without a parent window.
            if (stringList.Count > 0)
            {

                var sb = new StringBuilder(stringList[0]);
                for (var i = 1; i < stringList.Count; i++)
                {
                    sb.Append("\r\n");
                    sb.Append(stringList[i]);
                }
                MessageBox.Show(null, sb.ToString(), "License Manager",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Stops the timer while confirming, then restarts it, so the next five minutes are
        /// measured from the end of this tick. Confirmation only runs when one of the three
        /// simulation flags is set. Any non-zero result clears those three flags, so the next
        /// RequestLicense for those types asks the native library again. haveLicense_MIKEURBAN is
        /// neither checked nor cleared here.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            if (haveLicense_CS_MIKE1D || haveLicense_CS_SWMM || haveLicense_WD_EPANET)
            {
                var errorCode = LicenseWrapperSimple.ConfirmAllLicensesWin();
                if (errorCode != 0)
                {
                    haveLicense_CS_MIKE1D = false;
                    haveLicense_CS_SWMM = false;
                    haveLicense_WD_EPANET = false;
                }
            }

            timer.Start();
        }

        /// <summary>
        /// Returns false without any native call when the active model has no module name (CS_SWMM
        /// and MIKEURBAN). startTimerInt = 1 is passed as the startTimer argument. Success means a
        /// zero result after RequestLicenseWin subtracts _mzIntScramble(111).
        /// </summary>
        private bool RequestLicenseWrapper()
        {
            int startTimerInt = 1;

            string moduleName = GetLicenseModuleName(_dataSource.ActiveModel);
            if (string.IsNullOrEmpty(moduleName))
                return false;

            //initialize
            var ret = LicenseWrapperSimple.RequestLicenseWin(111, moduleName, "", 2017, 0, 0, 0, "", "", startTimerInt);

            return ret == 0;
        }

        /// <summary>
        /// Maps a model option to its native module name. CS_MIKE1D and WD_EPANET share the same
        /// name, and an empty string tells callers that the type has no native license.
        /// </summary>
        private string GetLicenseModuleName(Interface.DataType.MUModelOption type)
        {
            string name;

            switch (type)
            {
                case Interface.DataType.MUModelOption.CS_MIKE1D:
                    name = "MU_ModelManager";
                    break;

                case Interface.DataType.MUModelOption.CS_SWMM:
                    //No implementation of license for SWMM in dll 
                    name = string.Empty;
                    break;

                case Interface.DataType.MUModelOption.WD_EPANET:
                    name = "MU_ModelManager";
                    break;

                case Interface.DataType.MUModelOption.MIKEURBAN:
                    name = string.Empty;
                    break;

                default:
                    throw new NotImplementedException("Unexpected MIKE URBAN type");
            }

            return name;
        }

        /// <summary>
        /// Requests lazily: the native call happens only while the active model's flag is false. A
        /// held license is therefore reused, and a failed request is retried on the next call.
        /// </summary>
        private bool RequestLicense()
        {
            switch (_dataSource.ActiveModel)
            {
                case Interface.DataType.MUModelOption.CS_MIKE1D:
                    if(!haveLicense_CS_MIKE1D)
                        haveLicense_CS_MIKE1D = RequestLicenseWrapper();
                    return haveLicense_CS_MIKE1D;

                case Interface.DataType.MUModelOption.CS_SWMM:
                    if (!haveLicense_CS_SWMM)
                        haveLicense_CS_SWMM = RequestLicenseWrapper();
                    return haveLicense_CS_SWMM;

                case Interface.DataType.MUModelOption.WD_EPANET:
                    if (!haveLicense_WD_EPANET)
                        haveLicense_WD_EPANET = RequestLicenseWrapper();
                    return haveLicense_WD_EPANET;

                case Interface.DataType.MUModelOption.MIKEURBAN:
                    if (!haveLicense_MIKEURBAN)
                        haveLicense_MIKEURBAN = RequestLicenseWrapper();
                    return haveLicense_MIKEURBAN;

                default:
                    throw new NotImplementedException("Unexpected MIKE URBAN type");
            }
        }

        /// <summary>
        /// Reports the cached flag without contacting the native library. Unlike the other
        /// switches, an unknown model returns false instead of throwing.
        /// </summary>
        private bool HaveLicense()
        {
            switch (_dataSource.ActiveModel)
            {
                case Interface.DataType.MUModelOption.CS_MIKE1D:
                    return haveLicense_CS_MIKE1D;

                case Interface.DataType.MUModelOption.CS_SWMM:
                    return haveLicense_CS_SWMM;

                case Interface.DataType.MUModelOption.WD_EPANET:
                    return haveLicense_WD_EPANET;

                case Interface.DataType.MUModelOption.MIKEURBAN:
                    return haveLicense_MIKEURBAN;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Releases each held module by name, then stops the recheck timer. The flags are left
        /// unchanged, so HaveLicense keeps returning their last values.
        /// </summary>
        internal void ReleaseLockedLicenses()
        {
            if (haveLicense_MIKEURBAN)
                LicenseWrapperSimple.ReleaseLicenseWin(GetLicenseModuleName(Interface.DataType.MUModelOption.MIKEURBAN), "");

            // CS_MIKE1D and WD_EPANET map to the same module name, so if both flags are set, that
            // name is released twice.
            if (haveLicense_CS_MIKE1D)
                LicenseWrapperSimple.ReleaseLicenseWin(GetLicenseModuleName(Interface.DataType.MUModelOption.CS_MIKE1D), "");

            if (haveLicense_CS_SWMM)
                LicenseWrapperSimple.ReleaseLicenseWin(GetLicenseModuleName(Interface.DataType.MUModelOption.CS_SWMM), "");

            if (haveLicense_WD_EPANET)
                LicenseWrapperSimple.ReleaseLicenseWin(GetLicenseModuleName(Interface.DataType.MUModelOption.WD_EPANET), "");


            if (timer != null && timer.Enabled)
                timer.Stop();

        }

        /// <summary>
        /// The out limit is set before the test so callers can print it even when the result is
        /// false. Because &amp;&amp; short-circuits, no rows are counted once haveLicense_CS_MIKE1D
        /// is set.
        /// </summary>
        private bool NoOfDemoLinksExceeded(out int limit)
        {
            limit = NO_DEMO_LINKS;
            return 
                !haveLicense_CS_MIKE1D && _dataSource.GetNumberOfRows("msm_Link", null) > limit;
        }
        private bool NoOfDemoCrossSectionsExceeded(out int limit)
        {
            limit = NO_DEMO_CROSSSECTIONS;
            return
                !haveLicense_CS_MIKE1D && _dataSource.GetNumberOfRows("ms_CRS", null) > limit;
        }
        private bool NoOfDemoNodesExceeded(out int limit)
        {
            limit = NO_DEMO_NODES;
            return 
                !haveLicense_CS_MIKE1D && _dataSource.GetNumberOfRows("msm_Node", null) > limit;
        }

        /// <summary>
        /// Only the CS_MIKE1D branch compares a period. CS_SWMM and WD_EPANET return true whenever
        /// their own flag is false, whatever the period. The MIKEURBAN option reaches default and
        /// throws, which also makes CanSaveDocument throw for it.
        /// </summary>
        private bool NoOfDemoSimulationPeriodExceeded(out int limit)
        {
            switch (_dataSource.ActiveModel)
            {
                case Interface.DataType.MUModelOption.CS_MIKE1D:
                    limit = NO_DEMO_SIMULATION_PERIOD_CS;
                    // GetSimPeriod returns -1 when no dates are found, and -1 > 183 is false, so a
                    // missing period is not counted as exceeded.
                    return !haveLicense_CS_MIKE1D && GetSimPeriod() > limit;

                case Interface.DataType.MUModelOption.CS_SWMM:
                    limit = NO_DEMO_SIMULATION_PERIOD_CS;
                    return !haveLicense_CS_SWMM;

                case Interface.DataType.MUModelOption.WD_EPANET:
                    limit = NO_DEMO_SIMULATION_PERIOD_WD;
                    return !haveLicense_WD_EPANET;

                default:
                    throw new NotImplementedException("UNKNOWN simulation type:" + _dataSource.ActiveModel);
            }
        }

        private bool NoOfDemoRRCatchmentsExceeded(out int limit)
        {
            limit = NO_DEMO_RR_CATCHMENTS;
            return
                !haveLicense_CS_MIKE1D && _dataSource.GetNumberOfRows("msm_Catchment", null) > limit;
        }

        /// <summary>
        /// All four tables are counted before the flag is tested, so these queries run even when
        /// licensed. Example: 1 weir plus 1 pump gives 2 &gt; 1, which exceeds the cap; a single
        /// orifice alone passes.
        /// </summary>
        private bool NoOfDemoStructuresExceeded(out int limit)
        {
            limit = NO_DEMO_STRUCTURES;
            long numberOfStructures = _dataSource.GetNumberOfRows("msm_Weir", null) +
                        _dataSource.GetNumberOfRows("msm_Pump", null) +
                        _dataSource.GetNumberOfRows("msm_Valve", null) +
                        _dataSource.GetNumberOfRows("msm_Orifice", null);

            return
                !haveLicense_CS_MIKE1D && numberOfStructures > limit;
        }
        /// <summary>
        /// Returns the whole-day length of the active HD project. It falls back to the active RR
        /// project when either HD date is missing, and returns -1 when neither has both dates or
        /// the model is not CS_MIKE1D.
        /// </summary>
        private int GetSimPeriod()
        {
            switch (_dataSource.ActiveModel)
            {
                case Interface.DataType.MUModelOption.CS_MIKE1D:
                    DateTime beginDt;
                    DateTime endDt;

                    var hCollList = _dataSource.GetDateTimesWhereAndOrdered("msm_HDProject", "ComputationBegin", 
                        "ActiveProject = 1", null, true, false, null);

                    var hEEndList = _dataSource.GetDateTimesWhereAndOrdered("msm_HDProject", "ComputationEnd", "" +
                                                                                                               "ActiveProject = 1", null, true, false, null);

                    // Only the first row of each list is used. TimeSpan.Days truncates, so a span
                    // of 183 days 23 hours yields 183 and still passes the 183-day cap; an end
                    // before the begin gives a negative count.
                    if (hCollList.Count > 0 && hEEndList.Count > 0 &&
                        hCollList[0] != null && hEEndList[0] != null)
                    {
                        beginDt = hCollList[0].Value;
                        endDt = hEEndList[0].Value;
                        var tSpanHd = endDt - beginDt;
                        return tSpanHd.Days;
                    }


                    hCollList = _dataSource.GetDateTimesWhereAndOrdered("msm_RRProject", "ComputationBegin", "ActiveProject = 1", null, true, false, null);

                    hEEndList = _dataSource.GetDateTimesWhereAndOrdered("msm_RRProject", "ComputationEnd", "ActiveProject = 1", null, true, false, null);

                    if (hCollList.Count > 0 && hEEndList.Count > 0 &&
                        hCollList[0] != null && hEEndList[0] != null)
                    {
                        beginDt = hCollList[0].Value;
                        endDt = hEEndList[0].Value;
                        var rrSpan = endDt - beginDt;
                        return rrSpan.Days;
                    }
                    else
                        return -1;

                default:
                    return -1;

            }
        }

        /// <summary>
        /// message is empty on success and holds the resource text on refusal. Because &amp;=
        /// evaluates its right side every time, all six checks run and query the data source even
        /// after one has failed; i only absorbs the limits.
        /// </summary>
        internal bool CanSaveDocument(out string message)
        {
            var noSave = true;
            int i; //dummy out value
            noSave &= !NoOfDemoNodesExceeded(out i);
            noSave &= !NoOfDemoLinksExceeded(out i);
            noSave &= !NoOfDemoCrossSectionsExceeded(out i);
            noSave &= !NoOfDemoStructuresExceeded(out i);
            noSave &= !NoOfDemoRRCatchmentsExceeded(out i);
            noSave &= !NoOfDemoSimulationPeriodExceeded(out i);



            if (noSave)
            {
                message = string.Empty;
                return true;
            }

            message = Resources.LicenseManager_CannotSave;
            return false;
        }


        #endregion

    }

    /// <summary>
    /// Wrapper for native license manager functions
    /// </summary>
    internal static class LicenseWrapperSimple
    {
        /// <summary>
        /// The native library bound by every import below except _mzIntScramble, which loads
        /// ams2004.dll.
        /// </summary>
        private const string LicPath = "LicManCliWrapper2004.dll";
        private static LANNOLOR.DHIfl.LANNOLORImportBase _dmyImportBase = new LANNOLOR.DHIfl.LANNOLORImportBase();


        /*we might have to change these to use real paths to the dlls to make this work, 
         * hackfix: place all copies the dll ams2004.dll in the same library that contains the call to RequestLicense,
         * eg. used windows explorer to copy it to bin/ etc
         * see https://stackoverflow.com/questions/7993855/using-dllimport-with-a-dll-in-another-directory
         */
        [DllImport("ams2004.dll", EntryPoint = "Lic_ErrorCode", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static private extern int _mzIntScramble(int x);

        /// <summary>
        /// With no CharSet given, these imports marshal strings as ANSI, which is the DllImport
        /// default.
        /// </summary>
        [DllImport(LicPath, EntryPoint = "ConfirmAllLicensesWin")]
        private static extern int _ConfirmAllLicensesWin();

        [DllImport(LicPath, EntryPoint = "GetErrMsg")]
        private static extern int _GetErrMsg(int errNum, StringBuilder errMsg);

        [DllImport(LicPath, EntryPoint = "ReleaseAllLicensesWin")]
        private static extern void _ReleaseAllLicensesWin();

        /// <summary>
        /// This overload shares the managed name _ReleaseAllLicensesWin but is bound to the native
        /// ReleaseLicenseWin entry point, and it releases one named module.
        /// </summary>
        [DllImport(LicPath, EntryPoint = "ReleaseLicenseWin")]
        private static extern void _ReleaseAllLicensesWin(string moduleName, string subModuleName);

        /// <summary>
        /// The native request takes int parameters; RequestLicenseWin narrows its long arguments to
        /// fit.
        /// </summary>
        [DllImport(LicPath, EntryPoint = "RequestLicenseWin")]
        private static extern int _RequestLicenseWin(int rndNum, string moduleName, string subModuleName, int versionMajor,
                                  int versionMinor, int maxNode1, int maxNode2, string maxNode3, string maxNode4,
                                  int startTimer);

        [DllImport(LicPath, EntryPoint = "GetMaxNodesByModuleName")]
        private static extern int _GetMaxNodesByModuleName(string moduleName, out long maxNode1, out long maxNode2,
                                         StringBuilder maxNode3, StringBuilder maxNode4);

        #region public static interface
        internal static int ConfirmAllLicensesWin()
        {
            return _ConfirmAllLicensesWin();
        }

        /// <summary>
        /// The native call writes into a 256-character buffer, so messages are limited to that
        /// capacity; the native return value is passed back unchanged.
        /// </summary>
        internal static int GetErrMsg(int errNum, out string errMsg)
        {
            var result = new StringBuilder(256);
            var i = _GetErrMsg(errNum, result);
            errMsg = result.ToString();
            return i;
        }

        internal static void ReleaseAllLicensesWin()
        {
            _ReleaseAllLicensesWin();
        }

        internal static void ReleaseLicenseWin(string moduleName, string subModuleName)
        {
            _ReleaseAllLicensesWin(moduleName, subModuleName);
        }

        /// <summary>
        /// Casts are unchecked by default, so a long outside the int range would wrap before
        /// reaching the native side. The native result is offset by _mzIntScramble for the same
        /// rndNum, so a return of 0 means the native call returned exactly that value.
        /// </summary>
        internal static int RequestLicenseWin(int rndNum, string moduleName, string subModuleName, long versionMajor,
                                 long versionMinor, long maxNode1, long maxNode2, string maxNode3, string maxNode4,
                                 int startTimer)
        {
            var i = _RequestLicenseWin(rndNum,  moduleName,  subModuleName ,   (int)versionMajor,
                                     (int)versionMinor,   (int)maxNode1,   (int) maxNode2,
                                      maxNode3,   maxNode4,   startTimer);

            i -= _mzIntScramble(rndNum);
            return i;
        }

        /// <summary>
        /// The native call fills two 256-character buffers for the string outputs and writes the
        /// two long values directly.
        /// </summary>
        internal static void GetMaxNodesByModuleName(string moduleName, out long maxNode1, out long maxNode2,
                                      out string maxNode3, out string maxNode4)
        {
            var test1 = new StringBuilder(256);
            var test2 = new StringBuilder(256);
            _GetMaxNodesByModuleName(moduleName, out maxNode1, out maxNode2, test1, test2);
            maxNode3 = test1.ToString();
            maxNode4 = test2.ToString();
        }
        #endregion
    }
}
