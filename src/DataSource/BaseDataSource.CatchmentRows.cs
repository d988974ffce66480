/*
 * Builds and runs a single parameterized multi-row INSERT that writes a batch of catchment records
 * into the msm_Catchment table. MultiInsert first asks the scenario manager for the current
 * alternative of msm_Catchment and stamps that AltID onto each record. It then walks the batch
 * once. For each record it appends one value tuple to a StringBuilder and adds a matching set of
 * command parameters, whose names carry the record's position as a suffix. Geometry travels as
 * well-known binary, wrapped in the database function named by GetGeomFromWKBFunction together
 * with SRID, and the finished statement is executed on DbConnection before the command is handed
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.DataModule.Services.DataSource.DataTypes;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    public abstract partial class BaseDataSource : IDataSource
    {
        /// <summary>
        /// Returns null without touching the database when the sequence is empty. Otherwise it
        /// executes the INSERT at once and returns the command that has already run. Every element
        /// must be an msm_Catchment: the as cast below yields null for anything else, and the first
        /// property access on it would then throw. Records are changed in place, because their
        /// AltID may be overwritten before insertion.
        /// </summary>
        public IDbCommand MultiInsert(IEnumerable<IMUData> mymsm_Catchment, msm_Catchment first)
        {
            // An empty batch would leave only the column list followed by "VALUES ". The
            // trailing-character removal near the end would then strip that final space and
            // produce a statement with no rows. Returning early keeps the later code from ever
            // seeing zero tuples.
            if (!mymsm_Catchment.Any())
                return null;
            // The command is created on the DbConnection held by this class and executed below
            // without being opened here, so the connection must be usable beforehand. The command
            // is not disposed in this method because it is the return value.
            IDbCommand dbCommand = DbConnection.CreateCommand();
            // Name of the geometry column. It is appended after the fixed column list so it lines
            // up with the geometry expression that closes every value tuple.
            string geometryField = "geometry";
            StringBuilder sb = new StringBuilder();
            int altID = -1;
            // The -1 start value is the marker tested in the loop. If the current alternative
            // itself reports -1, records keep whatever AltID they already carry; any other value
            // overwrites the AltID of every record in the batch.
            altID = _scenarioManager.GetCurrentAlternative("msm_Catchment").AltID;
            // This column order is the contract for every value tuple, because values are matched
            // to columns by position only. The 76 columns listed here plus geometry make 77 slots,
            // filled by @MUID, @AltID, a literal 1 for active, 73 property placeholders and the
            // geometry expression. Adding, removing or reordering a column means changing both
            // this list and the matching block in the loop. Otherwise values land in the wrong
            // columns or the counts disagree and the statement fails.
            String initialSql =
                @"INSERT INTO msm_Catchment (muid,altid,active,area,persons,hydrologicalmodelno,addflowno,addflow,rdiino,rdiiarea,parrdiiid,modelaimparea,modelaparaid,modelalocalno,modelaconctime,modelarfactor,modelailoss,modelacoeffno,modelatacoeff,modelatacurveid,modelbparbid,modelblocalno,modelblength,modelbslope,modelbaisteep,modelbaiflat,modelbapsmall,modelbapmedium,modelbaplarge,modelbmisteep,modelbmiflat,modelbmpsmall,modelbmpmedium,modelbmplarge,modelclength,modelcslope,modelc1effectivearea,modelc1parcid,modelc1localno,modelc1timeconst,modelc1lagtime,modelc1redfactor,modelc1iloss,modelc2imperviousarea,modelc2parcid,modelc2localno,modelc2timeconst,modelc2lagtime,modelc2redfactor,modelc2iloss,modeluhmareafactor,modeluhmmethodno,modeluhmcp,modeluhmsuhslope,modeluhmlossmodelno,modeluhminitloss,modeluhmconstloss,modeluhmrunoffcoeff,modeluhmcurvenum,modeluhmamc,modeluhminitabstractdepth,modeluhmlagtimemethodno,modeluhmlagtime,modeluhmhydrauliclength,modeluhmlagcurvenum,modeluhmslope,modeluhmsuhct,modeluhmsuhl,modeluhmsuhlc,modeluhmstreamslope,modeluhmbasfactor,description,datasource,assetname,element_s,nettypeno";
            sb.Append(initialSql);
            // Closes the column list with geometry as the last column, matching the geometry
            // expression that ends every tuple. The first tuple follows "VALUES " directly, and
            // later tuples are separated by the comma each tuple leaves behind.
            sb.Append("," + geometryField + ") VALUES ");
            // Row position used as the parameter-name suffix, so every name stays unique across
            // the whole statement. The first record binds @MUID0, the second @MUID1, and so on.
            int index = 0;
            // Enumerates the input again after the Any() check above. Enumeration order decides
            // both the suffixes and the order in which rows appear in the statement.
            foreach (IMUData msmCatchment in mymsm_Catchment)
            {
                msm_Catchment msm_Catchment = msmCatchment as msm_Catchment;
                     // The test runs for each record, but the value it checks was fetched once
                     // before the loop, so all records in one call receive the same AltID. The
                     // assignment changes the record object itself, so the new AltID remains on it
                     // after the call.
                     if (altID != -1)
                    {
                        msm_Catchment.AltID = altID;
                    }
                // InvariantCulture keeps the suffix as plain digits whatever the thread culture
                // is. That way the names written into the SQL text and the names in the parameter
                // collection always match; with three records the suffixes are 0, 1 and 2.
                string parName = index.ToString(CultureInfo.InvariantCulture);
                // Opens this record's tuple. The third value is the literal 1 rather than a
                // placeholder, so every inserted row gets active = 1 regardless of the record's
                // contents. The MUID and AltID placeholders are written together here, and their
                // parameters are added in the next two blocks.
                sb.Append("(@MUID" + parName + ",@AltID" + parName + ",1");

                // Each parameter is created on this same command. Its name must match the
                // placeholder text exactly, including the @ prefix and the numeric suffix, so that
                // the value binds to the right slot.
                IDbDataParameter parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@MUID" + parName;
                parameter.Value = msm_Catchment.MUID;
                dbCommand.Parameters.Add(parameter);
                
                // AltID is read from the record after the possible override above. It therefore
                // holds the current alternative's id whenever that id was not -1.
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@AltID" + parName;
                parameter.Value = msm_Catchment.AltID;
                dbCommand.Parameters.Add(parameter);
                
                // From here on each block follows one pattern: append the placeholder to the
                // tuple, then add a parameter of the same name holding the record's property. The
                // order of these blocks must follow the column list exactly, since nothing ties a
                // placeholder to a column by name.
                sb.Append(",@Area" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@Area" + parName;
                parameter.Value = msm_Catchment.Area;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@Persons" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@Persons" + parName;
                parameter.Value = msm_Catchment.Persons;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@HydrologicalModelNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@HydrologicalModelNo" + parName;
                parameter.Value = msm_Catchment.HydrologicalModelNo;
                dbCommand.Parameters.Add(parameter);
                
                // AddFlowNo comes before AddFlow here, just as addflowno precedes addflow in the
                // column list. Swapping the two blocks would silently exchange the two values.
                sb.Append(",@AddFlowNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@AddFlowNo" + parName;
                parameter.Value = msm_Catchment.AddFlowNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@AddFlow" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@AddFlow" + parName;
                parameter.Value = msm_Catchment.AddFlow;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@RdiiNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@RdiiNo" + parName;
                parameter.Value = msm_Catchment.RdiiNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@RdiiArea" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@RdiiArea" + parName;
                parameter.Value = msm_Catchment.RdiiArea;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ParRdiiID" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ParRdiiID" + parName;
                parameter.Value = msm_Catchment.ParRdiiID;
                dbCommand.Parameters.Add(parameter);
                
                // Start of the model A group. It fills nine columns, from modelaimparea through
                // modelatacurveid, in the column list's order.
                sb.Append(",@ModelAImpArea" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelAImpArea" + parName;
                parameter.Value = msm_Catchment.ModelAImpArea;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelAParAID" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelAParAID" + parName;
                parameter.Value = msm_Catchment.ModelAParAID;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelALocalNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelALocalNo" + parName;
                parameter.Value = msm_Catchment.ModelALocalNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelAConcTime" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelAConcTime" + parName;
                parameter.Value = msm_Catchment.ModelAConcTime;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelARFactor" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelARFactor" + parName;
                parameter.Value = msm_Catchment.ModelARFactor;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelAILoss" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelAILoss" + parName;
                parameter.Value = msm_Catchment.ModelAILoss;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelACoeffNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelACoeffNo" + parName;
                parameter.Value = msm_Catchment.ModelACoeffNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelATACoeff" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelATACoeff" + parName;
                parameter.Value = msm_Catchment.ModelATACoeff;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelATACurveID" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelATACurveID" + parName;
                parameter.Value = msm_Catchment.ModelATACurveID;
                dbCommand.Parameters.Add(parameter);
                
                // Model B group: fourteen columns from modelbparbid through modelbmplarge. The AI,
                // AP, MI and MP sets each follow the same steep/flat or small/medium/large
                // sequence as the column list.
                sb.Append(",@ModelBParBID" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBParBID" + parName;
                parameter.Value = msm_Catchment.ModelBParBID;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBLocalNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBLocalNo" + parName;
                parameter.Value = msm_Catchment.ModelBLocalNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBLength" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBLength" + parName;
                parameter.Value = msm_Catchment.ModelBLength;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBSlope" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBSlope" + parName;
                parameter.Value = msm_Catchment.ModelBSlope;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBAISteep" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBAISteep" + parName;
                parameter.Value = msm_Catchment.ModelBAISteep;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBAIFlat" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBAIFlat" + parName;
                parameter.Value = msm_Catchment.ModelBAIFlat;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBAPSmall" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBAPSmall" + parName;
                parameter.Value = msm_Catchment.ModelBAPSmall;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBAPMedium" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBAPMedium" + parName;
                parameter.Value = msm_Catchment.ModelBAPMedium;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBAPLarge" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBAPLarge" + parName;
                parameter.Value = msm_Catchment.ModelBAPLarge;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBMISteep" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBMISteep" + parName;
                parameter.Value = msm_Catchment.ModelBMISteep;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBMIFlat" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBMIFlat" + parName;
                parameter.Value = msm_Catchment.ModelBMIFlat;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBMPSmall" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBMPSmall" + parName;
                parameter.Value = msm_Catchment.ModelBMPSmall;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBMPMedium" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBMPMedium" + parName;
                parameter.Value = msm_Catchment.ModelBMPMedium;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelBMPLarge" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelBMPLarge" + parName;
                parameter.Value = msm_Catchment.ModelBMPLarge;
                dbCommand.Parameters.Add(parameter);
                
                // ModelCLength and ModelCSlope come before the C1 and C2 groups. This mirrors the
                // column list, where modelclength and modelcslope follow modelbmplarge directly.
                sb.Append(",@ModelCLength" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelCLength" + parName;
                parameter.Value = msm_Catchment.ModelCLength;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelCSlope" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelCSlope" + parName;
                parameter.Value = msm_Catchment.ModelCSlope;
                dbCommand.Parameters.Add(parameter);
                
                // C1 group: seven columns from modelc1effectivearea to modelc1iloss.
                sb.Append(",@ModelC1EffectiveArea" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC1EffectiveArea" + parName;
                parameter.Value = msm_Catchment.ModelC1EffectiveArea;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC1ParCID" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC1ParCID" + parName;
                parameter.Value = msm_Catchment.ModelC1ParCID;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC1LocalNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC1LocalNo" + parName;
                parameter.Value = msm_Catchment.ModelC1LocalNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC1TimeConst" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC1TimeConst" + parName;
                parameter.Value = msm_Catchment.ModelC1TimeConst;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC1LagTime" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC1LagTime" + parName;
                parameter.Value = msm_Catchment.ModelC1LagTime;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC1RedFactor" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC1RedFactor" + parName;
                parameter.Value = msm_Catchment.ModelC1RedFactor;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC1ILoss" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC1ILoss" + parName;
                parameter.Value = msm_Catchment.ModelC1ILoss;
                dbCommand.Parameters.Add(parameter);
                
                // C2 group, with the same seven-slot shape as C1, except that ImperviousArea takes
                // the place of EffectiveArea in the first slot.
                sb.Append(",@ModelC2ImperviousArea" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC2ImperviousArea" + parName;
                parameter.Value = msm_Catchment.ModelC2ImperviousArea;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC2ParCID" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC2ParCID" + parName;
                parameter.Value = msm_Catchment.ModelC2ParCID;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC2LocalNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC2LocalNo" + parName;
                parameter.Value = msm_Catchment.ModelC2LocalNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC2TimeConst" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC2TimeConst" + parName;
                parameter.Value = msm_Catchment.ModelC2TimeConst;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC2LagTime" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC2LagTime" + parName;
                parameter.Value = msm_Catchment.ModelC2LagTime;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC2RedFactor" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC2RedFactor" + parName;
                parameter.Value = msm_Catchment.ModelC2RedFactor;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelC2ILoss" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelC2ILoss" + parName;
                parameter.Value = msm_Catchment.ModelC2ILoss;
                dbCommand.Parameters.Add(parameter);
                
                // UHM group: twenty-one columns from modeluhmareafactor to modeluhmbasfactor, kept
                // in the same sequence as the column list.
                sb.Append(",@ModelUHMAreaFactor" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMAreaFactor" + parName;
                parameter.Value = msm_Catchment.ModelUHMAreaFactor;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMMethodNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMMethodNo" + parName;
                parameter.Value = msm_Catchment.ModelUHMMethodNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMCp" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMCp" + parName;
                parameter.Value = msm_Catchment.ModelUHMCp;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMSuhSlope" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMSuhSlope" + parName;
                parameter.Value = msm_Catchment.ModelUHMSuhSlope;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMLossModelNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMLossModelNo" + parName;
                parameter.Value = msm_Catchment.ModelUHMLossModelNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMInitLoss" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMInitLoss" + parName;
                parameter.Value = msm_Catchment.ModelUHMInitLoss;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMConstLoss" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMConstLoss" + parName;
                parameter.Value = msm_Catchment.ModelUHMConstLoss;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMRunoffCoeff" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMRunoffCoeff" + parName;
                parameter.Value = msm_Catchment.ModelUHMRunoffCoeff;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMCurveNum" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMCurveNum" + parName;
                parameter.Value = msm_Catchment.ModelUHMCurveNum;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMAMC" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMAMC" + parName;
                parameter.Value = msm_Catchment.ModelUHMAMC;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMInitAbstractDepth" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMInitAbstractDepth" + parName;
                parameter.Value = msm_Catchment.ModelUHMInitAbstractDepth;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMLagTimeMethodNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMLagTimeMethodNo" + parName;
                parameter.Value = msm_Catchment.ModelUHMLagTimeMethodNo;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMLagTime" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMLagTime" + parName;
                parameter.Value = msm_Catchment.ModelUHMLagTime;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMHydraulicLength" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMHydraulicLength" + parName;
                parameter.Value = msm_Catchment.ModelUHMHydraulicLength;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMLagCurveNum" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMLagCurveNum" + parName;
                parameter.Value = msm_Catchment.ModelUHMLagCurveNum;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMSlope" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMSlope" + parName;
                parameter.Value = msm_Catchment.ModelUHMSlope;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMSuhCt" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMSuhCt" + parName;
                parameter.Value = msm_Catchment.ModelUHMSuhCt;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMSuhL" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMSuhL" + parName;
                parameter.Value = msm_Catchment.ModelUHMSuhL;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMSuhLc" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMSuhLc" + parName;
                parameter.Value = msm_Catchment.ModelUHMSuhLc;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMStreamSlope" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMStreamSlope" + parName;
                parameter.Value = msm_Catchment.ModelUHMStreamSlope;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@ModelUHMBasFactor" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@ModelUHMBasFactor" + parName;
                parameter.Value = msm_Catchment.ModelUHMBasFactor;
                dbCommand.Parameters.Add(parameter);
                
                // The text and classification fields come last before the geometry. They match
                // description, datasource, assetname, element_s and nettypeno at the end of the
                // column list.
                sb.Append(",@Description" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@Description" + parName;
                parameter.Value = msm_Catchment.Description;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@DataSource" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@DataSource" + parName;
                parameter.Value = msm_Catchment.DataSource;
                dbCommand.Parameters.Add(parameter);
                
                sb.Append(",@AssetName" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@AssetName" + parName;
                parameter.Value = msm_Catchment.AssetName;
                dbCommand.Parameters.Add(parameter);


                sb.Append(",@Element_S" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@Element_S" + parName;
                parameter.Value = msm_Catchment.Element_S;
                dbCommand.Parameters.Add(parameter);
                
                // NetTypeNo is the last column with a plain placeholder; only the geometry value
                // follows it in the tuple.
                sb.Append(",@NetTypeNo" + parName);
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@NetTypeNo" + parName;
                parameter.Value = msm_Catchment.NetTypeNo;
                dbCommand.Parameters.Add(parameter);
                // The geometry parameter is added to the collection here, but no separate
                // placeholder is appended for it. Its name appears inside the function call
                // written two lines below instead.
                parameter = dbCommand.CreateParameter();
                parameter.ParameterName = "@wkb" + parName;
                // GeometryWKB is bound as the raw well-known-binary value. Turning it into a
                // spatial value is left to the database function named below, not to this code.
                parameter.Value = (msm_Catchment.GeometryWKB);
                dbCommand.Parameters.Add(parameter);
                // Closes the tuple with the geometry expression and a trailing comma. With a
                // function name F, index 2 and an SRID value S, this appends ", F(@wkb2, S)),".
                // The first closing parenthesis ends the function call and the second ends the
                // tuple. SRID is written into the SQL text rather than bound as a parameter.
                sb.Append(string.Format(", {0}(@wkb{1}, {2})),", GetGeomFromWKBFunction(), parName, SRID));
                // Incremented only after all of this record's parameters are added, so every name
                // within one tuple shares the same suffix.
                index++;
            }
            // Drops the comma left after the last tuple. For two records the text ends "...(@wkb0,
            // S)),(...(@wkb1, S))," and becomes "...(@wkb1, S))". This relies on at least one
            // tuple having been written, which the early return guarantees.
            sb.Remove(sb.Length - 1, 1);
            // The whole batch goes into one statement. The parameter count grows by 76 per record,
            // so 10 records bind 760 parameters and the SQL text grows in step.
            dbCommand.CommandText = sb.ToString();
            // The affected-row count from ExecuteNonQuery is not kept. If the database rejects the
            // statement, the exception propagates from this call and no command is returned.
            dbCommand.ExecuteNonQuery();
            // Returned after it has already run, with its command text and every bound parameter
            // still populated.
            return dbCommand;
        }
    }
}
