/*
 * Builds a fixed relational schema of 78 tables and also describes it as a static lookup from
 * table name to column list. CreateTables rebuilds every table by dropping and recreating each one
 * in turn. CreateTable creates one named table and drops nothing first. Every table begins with
 * muid TEXT, altid INT and active INT and is keyed on (muid, altid); the Tables lists hold only
 * the columns after those three. Neither method reads Tables, so the lookup, the bulk statements
 * and the single-table cases stay in step only when all three are edited together.
 */
using System.Data;
using System.Collections.Generic;

namespace LANNOLOR.Amelia.DataModule.Services.DataSource
{
    /// <summary>
    /// Holds no state besides the shared Tables map. Both methods take the connection as a
    /// parameter and keep nothing between calls, so they can run on any open connection in any
    /// order. The class itself is not static, but all of its members are, so an instance would
    /// carry no data of its own.
    /// </summary>
    public class SetupFactory
    {
        /// <summary>
        /// Maps each table name to the columns that follow muid, altid and active. Each column is
        /// written as a name, a semicolon, then the SQL type spelled as in the matching CREATE
        /// statement, for example "valuedouble;DOUBLE PRECISION" for m_Configuration. The field is
        /// public and not readonly, so any caller can replace the dictionary or edit a list; such
        /// edits change nothing in the database, because the CREATE statements are fixed text. Keys
        /// use the default ordinal comparer, so lookups are case-sensitive and "msm_link" finds
        /// nothing.
        /// </summary>
        public static Dictionary<string, List<string>> Tables;

        /// <summary>
        /// Runs once per application domain, before the first access to any static member. Tables
        /// is therefore populated before CreateTables or CreateTable is entered and before outside
        /// code can read it. If this constructor threw, every later use of the class would throw
        /// TypeInitializationException for the rest of the process.
        /// </summary>
        static SetupFactory()
        {
            // The collection initializer calls Add for each entry, so a repeated name throws
            // ArgumentException during type initialization; it does not replace the earlier list.
            // Entries follow the same order as the statements in CreateTables and the cases in
            // CreateTable. Types can contain a space, as in DOUBLE PRECISION, so a column string
            // must be split at the semicolon and not at whitespace. ms_Topo, msm_OnGrade and
            // msm_Option map to empty lists because their tables have nothing beyond the three
            // shared columns.
            Tables = new Dictionary<string, List<string>>
            {
                { "m_Configuration", new List<string> { "section;TEXT", "comment;TEXT", "valueint;INT", "valuedouble;DOUBLE PRECISION", "valuetext;TEXT" } },
                { "msm_BBoundary", new List<string> { "typeno;INT", "groupno;INT", "gridtypeno;INT", "applyboundaryno;INT", "connectiontypeno;INT", "listname;TEXT", "loadcategoryno;INT", "sourcelocationno;INT", "sourcexcoor;DOUBLE PRECISION", "sourceycoor;DOUBLE PRECISION", "catchid;TEXT", "nodeid;TEXT", "linkid;TEXT", "distance;DOUBLE PRECISION", "distributeno;INT", "kmix;DOUBLE PRECISION", "catchloadno;INT", "openboundaryno;INT", "loadtypeno;INT", "description;TEXT", "variationno;INT", "constantvalue;DOUBLE PRECISION", "cyclicvalue;DOUBLE PRECISION", "dpprofileid;TEXT", "tsconnection;TEXT", "datatypename;TEXT", "timeseriesname;TEXT", "validityintervalno;INT", "validitybegin;TIMESTAMP", "validityend;TIMESTAMP", "startupno;INT", "startupvalue;DOUBLE PRECISION", "startuptime;DOUBLE PRECISION", "fraction;DOUBLE PRECISION" } },
                { "msm_WQBoundaryProperties", new List<string> { "boundaryid;TEXT", "wqboundarytypeno;INT", "description;TEXT", "variationno;INT", "constantvalue;DOUBLE PRECISION", "cyclicvalue;DOUBLE PRECISION", "dpprofileid;TEXT", "trapcomponentid;TEXT", "trapfractionid;TEXT", "tsconnection;TEXT", "datatypename;TEXT", "timeseriesname;TEXT", "startupno;INT", "startupvalue;DOUBLE PRECISION", "startuptime;DOUBLE PRECISION", "fraction;DOUBLE PRECISION" } },
                { "msm_ADComponent", new List<string> { "decayconst;DOUBLE PRECISION", "typeno;INT" } },
                { "msm_LoadPoint", new List<string> { "loadcategoryno;INT", "loadflow;DOUBLE PRECISION", "loadunits;DOUBLE PRECISION", "loadconnectiontypeno;INT", "nodeid;TEXT", "linkid;TEXT", "startchainage;DOUBLE PRECISION", "endchainage;DOUBLE PRECISION", "description;TEXT", "datasource;TEXT", "assetname;TEXT", "loadowner;TEXT", "loadlocation;TEXT", "date;TEXT" } },
                { "msm_LoadPointConnection", new List<string> { "loadpointid;TEXT", "locationid;TEXT" } },
                { "ms_DPProfile", new List<string> { "interpolationno;INT", "datarelationno;INT" } },
                { "ms_DPProfileD", new List<string> { "profileid;TEXT", "sqn;INT", "patternid;TEXT", "scheduleid;TEXT" } },
                { "ms_DPPattern", new List<string> { "deltat;INT", "description;TEXT" } },
                { "ms_DPPatternD", new List<string> { "patternid;TEXT", "sqn;INT", "time;TIME", "dpvalue;DOUBLE PRECISION" } },
                { "ms_DPSchedule", new List<string> { "daysno;INT", "datesno;INT", "monthsno;INT", "weekday1;INT", "weekday2;INT", "weekday3;INT", "weekday4;INT", "weekday5;INT", "weekday6;INT", "weekday7;INT", "monthday1;INT", "monthday2;INT", "monthday3;INT", "monthday4;INT", "monthday5;INT", "monthday6;INT", "monthday7;INT", "monthday8;INT", "monthday9;INT", "monthday10;INT", "monthday11;INT", "monthday12;INT", "monthday13;INT", "monthday14;INT", "monthday15;INT", "monthday16;INT", "monthday17;INT", "monthday18;INT", "monthday19;INT", "monthday20;INT", "monthday21;INT", "monthday22;INT", "monthday23;INT", "monthday24;INT", "monthday25;INT", "monthday26;INT", "monthday27;INT", "monthday28;INT", "monthday29;INT", "monthday30;INT", "monthday31;INT", "month1;INT", "month2;INT", "month3;INT", "month4;INT", "month5;INT", "month6;INT", "month7;INT", "month8;INT", "month9;INT", "month10;INT", "month11;INT", "month12;INT" } },
                { "ms_DPSpecDay", new List<string> { "typeno;INT", "dpweekdayno;INT", "dpdate;TIMESTAMP" } },
                { "ms_CRS", new List<string> { "typeno;INT", "allowrecalculation;INT", "description;TEXT" } },
                { "ms_CRSD", new List<string> { "crsid;TEXT", "sqn;INT", "hx;DOUBLE PRECISION", "wz;DOUBLE PRECISION" } },
                { "ms_ProcessedCRSD", new List<string> { "crsid;TEXT", "sqn;INT", "level;DOUBLE PRECISION", "flowarea;DOUBLE PRECISION", "radii;DOUBLE PRECISION", "storagewidth;DOUBLE PRECISION", "additionalsurfacearea;DOUBLE PRECISION", "resistancefactor;DOUBLE PRECISION" } },
                { "msm_Link", new List<string> { "_fromnodeid;TEXT", "_tonodeid;TEXT", "maxdx;DOUBLE PRECISION", "typeno;INT", "description;TEXT", "length;DOUBLE PRECISION", "uplevel;DOUBLE PRECISION", "dwlevel;DOUBLE PRECISION", "width;DOUBLE PRECISION", "height;DOUBLE PRECISION", "diameter;DOUBLE PRECISION", "crsid;TEXT", "topographyid;TEXT", "materialid;TEXT", "frictypeno;INT", "fricno;INT", "manning;DOUBLE PRECISION", "rough;DOUBLE PRECISION", "hwcoef;DOUBLE PRECISION", "pmapprno;INT", "nonreturnno;INT", "slot;DOUBLE PRECISION", "slotno;INT", "grid;INT", "gridno;INT", "manbott;DOUBLE PRECISION", "mantop;DOUBLE PRECISION", "manexp;DOUBLE PRECISION", "regulationtypeno;INT", "functionid;TEXT", "controlnodeaid;TEXT", "controlnodebid;TEXT", "flowregno;INT", "datasource;TEXT", "assetname;TEXT", "element_s;INT", "nettypeno;INT", "enabled;INT" } },
                { "ms_Material", new List<string> { "manning;DOUBLE PRECISION", "eqrough;DOUBLE PRECISION", "hwcoef;DOUBLE PRECISION", "description;TEXT" } },
                { "ms_Topo", new List<string>() },
                { "ms_TopoD", new List<string> { "topoid;TEXT", "sqn;INT", "crsid;TEXT", "chainage;DOUBLE PRECISION", "bottomlevel;DOUBLE PRECISION", "varmanno;INT", "manningtop;DOUBLE PRECISION", "manningbottom;DOUBLE PRECISION", "manningexp;DOUBLE PRECISION" } },
                { "msm_Node", new List<string> { "typeno;INT", "invertlevel;DOUBLE PRECISION", "groundlevel;DOUBLE PRECISION", "diameter;DOUBLE PRECISION", "criticallevel;DOUBLE PRECISION", "lossparid;TEXT", "geometryid;TEXT", "lossparno;INT", "losstypeno;INT", "losscoeffkm;DOUBLE PRECISION", "losscoeffcontraction;DOUBLE PRECISION", "losscoefftotal;DOUBLE PRECISION", "effareano;INT", "pmtypeno;INT", "pmlevel;DOUBLE PRECISION", "covertypeno;INT", "bufferpressure;DOUBLE PRECISION", "spillcoef;DOUBLE PRECISION", "qhtypeno;INT", "outletqhid;TEXT", "inletcontrolno;INT", "maxinlet;DOUBLE PRECISION", "coupling_2d;INT", "maxflow_2d;DOUBLE PRECISION", "couplingmethod_2d;INT", "orificecoef_2d;DOUBLE PRECISION", "qdh_2d;DOUBLE PRECISION", "inletarea_2d;DOUBLE PRECISION", "crestwidth_2d;DOUBLE PRECISION", "scalefactor_2d;DOUBLE PRECISION", "exponent_2d;DOUBLE PRECISION", "infiltrationno;INT", "initialwl;DOUBLE PRECISION", "infconstvalue;DOUBLE PRECISION", "kfsside;DOUBLE PRECISION", "porosityfill;DOUBLE PRECISION", "kfsbottomno;INT", "kfsbottom;DOUBLE PRECISION", "datasource;TEXT", "assetname;TEXT", "submodelno;INT", "description;TEXT", "element_s;INT", "nettypeno;INT" } },
                { "msm_Weir", new List<string> { "_fromnodeid;TEXT", "_tonodeid;TEXT", "description;TEXT", "coeff;DOUBLE PRECISION", "crestlevel;DOUBLE PRECISION", "crestwidth;DOUBLE PRECISION", "typeno;INT", "flapno;INT", "angleno;INT", "shape_length;DOUBLE PRECISION", "qhid;TEXT", "weircrestid;TEXT", "controltypeno;INT", "maxcrestlevel;DOUBLE PRECISION", "mincrestlevel;DOUBLE PRECISION", "maxcrestlevelincreasespeed;DOUBLE PRECISION", "maxcrestleveldecreasespeed;DOUBLE PRECISION", "coupled2d;INT", "datasource;TEXT", "assetname;TEXT", "element_s;INT", "nettypeno;INT" } },
                { "msm_Valve", new List<string> { "description;TEXT", "invertlevel;DOUBLE PRECISION", "diameter;DOUBLE PRECISION", "controltypeno;INT", "area;DOUBLE PRECISION", "opening;DOUBLE PRECISION", "_fromnodeid;TEXT", "_tonodeid;TEXT", "flapno;INT", "ratingcurveid;TEXT", "maxvalveopening;DOUBLE PRECISION", "minvalveopening;DOUBLE PRECISION", "maxvalvespeed;DOUBLE PRECISION", "nettypeno;INT", "element_s;INT", "assetname;TEXT", "datasource;TEXT" } },
                { "msm_Orifice", new List<string> { "description;TEXT", "flapno;INT", "invertlevel;DOUBLE PRECISION", "diameter;DOUBLE PRECISION", "width;DOUBLE PRECISION", "height;DOUBLE PRECISION", "typeno;INT", "crsid;TEXT", "controltypeno;INT", "dischargecoeff;DOUBLE PRECISION", "_fromnodeid;TEXT", "_tonodeid;TEXT", "maxgatelevel;DOUBLE PRECISION", "mingatelevel;DOUBLE PRECISION", "maxgatelevelincreasespeed;DOUBLE PRECISION", "maxgateleveldecreasespeed;DOUBLE PRECISION", "nettypeno;INT", "element_s;INT", "assetname;TEXT", "datasource;TEXT" } },
                { "msm_OnGrade", new List<string>() },
                { "msm_OnGradeD", new List<string> { "captureid;TEXT", "sqn;INT", "slope;DOUBLE PRECISION", "qqrelationid;TEXT" } },
                { "msm_CurbInlet", new List<string> { "_fromnodeid;TEXT", "_tonodeid;TEXT", "typeno;INT", "freeboard;DOUBLE PRECISION", "invertlevel;DOUBLE PRECISION", "invertlevel_c;DOUBLE PRECISION", "captureid;TEXT", "dqrelationid;TEXT", "noofcurbinlets;INT", "slopeno;INT", "slope;DOUBLE PRECISION", "blockageno;INT", "blockage;DOUBLE PRECISION", "oriwidth;DOUBLE PRECISION", "oriheight;DOUBLE PRECISION", "nettypeno;INT", "element_s;INT", "assetname;TEXT", "datasource;TEXT", "description;TEXT" } },
                { "msm_Pump", new List<string> { "_fromnodeid;TEXT", "_tonodeid;TEXT", "qmaxsetid;TEXT", "qminsetid;TEXT", "wetwellsetpoint;DOUBLE PRECISION", "regno;INT", "speedno;INT", "controltypeno;INT", "captypeno;INT", "dutypoint;DOUBLE PRECISION", "startlevel;DOUBLE PRECISION", "stoplevel;DOUBLE PRECISION", "offset1;DOUBLE PRECISION", "offset2;DOUBLE PRECISION", "acctime;DOUBLE PRECISION", "dectime;DOUBLE PRECISION", "maxstartlevel;DOUBLE PRECISION", "minstoplevel;DOUBLE PRECISION", "mintimeon;DOUBLE PRECISION", "mintimeoff;DOUBLE PRECISION", "coupled2d;INT", "nettypeno;INT", "element_s;INT", "assetname;TEXT", "datasource;TEXT", "description;TEXT" } },
                { "msm_LossPar", new List<string> { "outletshapeno;INT", "coeffno;INT", "coeff;DOUBLE PRECISION", "effareano;INT", "limitno;INT" } },
                { "msm_Catchment", new List<string> { "area;DOUBLE PRECISION", "persons;INT", "hydrologicalmodelno;INT", "addflowno;INT", "addflow;DOUBLE PRECISION", "rdiino;INT", "rdiiarea;DOUBLE PRECISION", "parrdiiid;TEXT", "modelaimparea;DOUBLE PRECISION", "modelaparaid;TEXT", "modelalocalno;INT", "modelaconctime;INT", "modelarfactor;DOUBLE PRECISION", "modelailoss;DOUBLE PRECISION", "modelacoeffno;INT", "modelatacoeff;DOUBLE PRECISION", "modelatacurveid;TEXT", "modelbparbid;TEXT", "modelblocalno;INT", "modelblength;DOUBLE PRECISION", "modelbslope;DOUBLE PRECISION", "modelbaisteep;DOUBLE PRECISION", "modelbaiflat;DOUBLE PRECISION", "modelbapsmall;DOUBLE PRECISION", "modelbapmedium;DOUBLE PRECISION", "modelbaplarge;DOUBLE PRECISION", "modelbmisteep;DOUBLE PRECISION", "modelbmiflat;DOUBLE PRECISION", "modelbmpsmall;DOUBLE PRECISION", "modelbmpmedium;DOUBLE PRECISION", "modelbmplarge;DOUBLE PRECISION", "modelclength;DOUBLE PRECISION", "modelcslope;DOUBLE PRECISION", "modelc1effectivearea;DOUBLE PRECISION", "modelc1parcid;TEXT", "modelc1localno;INT", "modelc1timeconst;DOUBLE PRECISION", "modelc1lagtime;DOUBLE PRECISION", "modelc1redfactor;DOUBLE PRECISION", "modelc1iloss;DOUBLE PRECISION", "modelc2imperviousarea;DOUBLE PRECISION", "modelc2parcid;TEXT", "modelc2localno;INT", "modelc2timeconst;DOUBLE PRECISION", "modelc2lagtime;DOUBLE PRECISION", "modelc2redfactor;DOUBLE PRECISION", "modelc2iloss;DOUBLE PRECISION", "modeluhmareafactor;DOUBLE PRECISION", "modeluhmmethodno;INT", "modeluhmcp;DOUBLE PRECISION", "modeluhmsuhslope;DOUBLE PRECISION", "modeluhmlossmodelno;INT", "modeluhminitloss;DOUBLE PRECISION", "modeluhmconstloss;DOUBLE PRECISION", "modeluhmrunoffcoeff;DOUBLE PRECISION", "modeluhmcurvenum;DOUBLE PRECISION", "modeluhmamc;INT", "modeluhminitabstractdepth;DOUBLE PRECISION", "modeluhmlagtimemethodno;INT", "modeluhmlagtime;DOUBLE PRECISION", "modeluhmhydrauliclength;DOUBLE PRECISION", "modeluhmlagcurvenum;INT", "modeluhmslope;DOUBLE PRECISION", "modeluhmsuhct;DOUBLE PRECISION", "modeluhmsuhl;DOUBLE PRECISION", "modeluhmsuhlc;DOUBLE PRECISION", "modeluhmstreamslope;DOUBLE PRECISION", "modeluhmbasfactor;DOUBLE PRECISION", "description;TEXT", "datasource;TEXT", "assetname;TEXT", "element_s;INT", "nettypeno;INT" } },
                { "msm_CatchCon", new List<string> { "catchid;TEXT", "nodeid;TEXT", "linkid;TEXT", "rrfraction;DOUBLE PRECISION", "pefraction;DOUBLE PRECISION", "startchainage;DOUBLE PRECISION", "endchainage;DOUBLE PRECISION", "typeno;INT", "nettypeno;INT" } },
                { "msm_HParRDII", new List<string> { "umax;DOUBLE PRECISION", "lmax;DOUBLE PRECISION", "cqof;DOUBLE PRECISION", "gwcarea;DOUBLE PRECISION", "ck;DOUBLE PRECISION", "ckif;DOUBLE PRECISION", "ckbf;DOUBLE PRECISION", "snowmeltno;INT", "snowmeltc;DOUBLE PRECISION", "tof;DOUBLE PRECISION", "tif;DOUBLE PRECISION", "tg;DOUBLE PRECISION", "initu;DOUBLE PRECISION", "initl;DOUBLE PRECISION", "initgwl;DOUBLE PRECISION", "initof;DOUBLE PRECISION", "initif;DOUBLE PRECISION", "gwsy;DOUBLE PRECISION", "gwlmin;DOUBLE PRECISION", "gwlbf0;DOUBLE PRECISION", "gwlfl1;DOUBLE PRECISION" } },
                { "ms_Tab", new List<string> { "description;TEXT", "typeno;INT" } },
                { "ms_TabD", new List<string> { "tabid;TEXT", "sqn;INT", "value1;DOUBLE PRECISION", "value2;DOUBLE PRECISION", "value3;DOUBLE PRECISION", "datetime;TIMESTAMP" } },
                { "msm_HParA", new List<string> { "redfactor;DOUBLE PRECISION", "initloss;DOUBLE PRECISION", "conctime;DOUBLE PRECISION", "tamethodno;INT", "tacurveid;TEXT", "tacoeff;DOUBLE PRECISION" } },
                { "msm_HParB", new List<string> { "wetsteep;DOUBLE PRECISION", "wetflat;DOUBLE PRECISION", "wetsmall;DOUBLE PRECISION", "wetmedium;DOUBLE PRECISION", "wetlarge;DOUBLE PRECISION", "storageflat;DOUBLE PRECISION", "storagesmall;DOUBLE PRECISION", "storagemedium;DOUBLE PRECISION", "storagelarge;DOUBLE PRECISION", "infmaxsmall;DOUBLE PRECISION", "infmaxmedium;DOUBLE PRECISION", "infmaxlarge;DOUBLE PRECISION", "infminsmall;DOUBLE PRECISION", "infminmedium;DOUBLE PRECISION", "infminlarge;DOUBLE PRECISION", "infexpwetsmall;DOUBLE PRECISION", "infexpwetmedium;DOUBLE PRECISION", "infexpwetlarge;DOUBLE PRECISION", "infexpdrysmall;DOUBLE PRECISION", "infexpdrymedium;DOUBLE PRECISION", "infexpdrylarge;DOUBLE PRECISION", "manningsteep;DOUBLE PRECISION", "manningflat;DOUBLE PRECISION", "manningsmall;DOUBLE PRECISION", "manningmedium;DOUBLE PRECISION", "manninglarge;DOUBLE PRECISION" } },
                { "msm_HParC", new List<string> { "maxcap;DOUBLE PRECISION", "rfactor;DOUBLE PRECISION", "iloss;DOUBLE PRECISION", "lagtime;DOUBLE PRECISION", "infiltrno;INT", "mincap;DOUBLE PRECISION", "wetcond;DOUBLE PRECISION", "drycond;DOUBLE PRECISION", "ctime;DOUBLE PRECISION" } },
                { "msm_Option", new List<string>() },
                { "msm_RTCSensor", new List<string> { "typeno;INT", "locationno;INT", "nodelocationid;TEXT", "linklocationid;TEXT", "weirlocationid;TEXT", "orificelocationid;TEXT", "valvelocationid;TEXT", "pumplocationid;TEXT", "componentid;TEXT", "ruleid;TEXT", "tsfilename;TEXT", "tsitemname;TEXT", "chainage;DOUBLE PRECISION", "description;TEXT" } },
                { "msm_RTC", new List<string> { "pumpid;TEXT", "structuretypeno;INT", "weirid;TEXT", "valveid;TEXT", "orifricegateid;TEXT", "orificeweirid;TEXT", "description;TEXT" } },
                { "msm_RTCRule", new List<string> { "rtcmuid;TEXT", "sequenceno;INT", "description;TEXT", "condition;TEXT", "blocktime;DOUBLE PRECISION", "controltypeno;INT", "startlevel;TEXT", "stoplevel;TEXT", "pid;TEXT", "pidinput;TEXT", "pidsetpoint;TEXT", "weirlevel;TEXT", "gateposition;TEXT", "valveopening;TEXT" } },
                { "msm_RTCPID", new List<string> { "pfactor;DOUBLE PRECISION", "itime;DOUBLE PRECISION", "dtime;DOUBLE PRECISION", "alpha1;DOUBLE PRECISION", "alpha2;DOUBLE PRECISION", "alpha3;DOUBLE PRECISION" } },
                { "msm_ResultSelectionQuantity", new List<string> { "resultselectionid;TEXT", "quantityid;TEXT", "featuretypeno;INT" } },
                { "msm_RS", new List<string> { "selectionid;TEXT", "applyno;INT", "applyquantityno;INT", "simperiodno;INT", "begintime;TIMESTAMP", "endtime;TIMESTAMP", "savehr;INT", "savemin;INT", "savesec;INT" } },
                { "msm_LTSJobStart", new List<string> { "conditionno;INT", "locationno;INT", "locationid;TEXT", "startvalue;DOUBLE PRECISION", "starttime;DOUBLE PRECISION" } },
                { "msm_LTSJobStop", new List<string> { "stopvalue;DOUBLE PRECISION", "stoptime;DOUBLE PRECISION" } },
                { "msm_LTSRunS", new List<string> { "conditionno;INT", "locationno;INT", "locationid;TEXT", "stopvalue;DOUBLE PRECISION", "stoptime;DOUBLE PRECISION" } },
                { "msm_LTSRunM", new List<string> { "condition1;TEXT", "condition2;TEXT", "condition3;TEXT", "condition4;TEXT", "condition5;TEXT" } },
                { "msm_LTSInit", new List<string> { "initfrom;DOUBLE PRECISION", "initto;DOUBLE PRECISION", "hotstartfilename;TEXT", "initdate;TIMESTAMP" } },
                { "msm_LTSInito", new List<string> { "initcondno;INT" } },
                { "msm_LTSResult", new List<string> { "dth;INT", "dtqv;INT", "dtqtn;INT", "emissionsno;INT", "statfrequencyno;INT" } },
                { "msm_LTSResultLocal", new List<string> { "resultno;INT", "elementtypeno;INT", "statlocationno;INT", "statlocation;TEXT", "saveno;INT", "eventlimit;INT" } },
                { "msm_ADComponentIni", new List<string> { "componentid;TEXT", "connectiontypeno;INT", "nodeid;TEXT", "nodelistfile;TEXT", "initcondlocalvalue;DOUBLE PRECISION" } },
                { "msm_ADDispersion", new List<string> { "dispfactor;DOUBLE PRECISION", "exponent;DOUBLE PRECISION", "mindispcoef;DOUBLE PRECISION", "maxdispcoef;DOUBLE PRECISION" } },
                { "msm_ADDispersionLocal", new List<string> { "connectiontypeno;INT", "linkid;TEXT", "linklistfile;TEXT", "dispfactor;DOUBLE PRECISION", "exponent;DOUBLE PRECISION", "mindispcoef;DOUBLE PRECISION", "maxdispcoef;DOUBLE PRECISION" } },
                { "m_Status", new List<string> { "tablename;TEXT", "fieldname;TEXT", "itemmuid;TEXT", "statustext;TEXT" } },
                { "m_Media", new List<string> { "tablename;TEXT", "itemmuid;TEXT", "filepath;TEXT", "format;INT" } },
                { "m_Selection", new List<string> { "selectionid;TEXT", "tablename;TEXT", "itemmuid;TEXT" } },
                { "m_ScenarioManagementAlternative", new List<string> { "groupname;TEXT", "parent;INT", "comment;TEXT" } },
                { "m_Bookmark", new List<string> { "modeltypeno;INT", "bottomleftxcoor;DOUBLE PRECISION", "bottomleftycoor;DOUBLE PRECISION", "toprightxcoor;DOUBLE PRECISION", "toprightycoor;DOUBLE PRECISION" } },
                { "m_ScenarioManagementScenario", new List<string> { "name;TEXT", "parent;TEXT", "alternatives;TEXT", "comment;TEXT" } },
                { "msm_RRProject", new List<string> { "scenarioid;TEXT", "description;TEXT", "activeproject;INT", "srqcomputationno;INT", "adprunofffileno;INT", "adpfilename;TEXT", "rdihotstartno;INT", "rdihotstartfilename;TEXT", "computationbegin;TIMESTAMP", "computationend;TIMESTAMP", "tadt;INT", "kwdt;INT", "uhmdt;INT", "rdiidtfrcsec;INT", "rdiidtsrchour;DOUBLE PRECISION", "dtwetperiodsec;INT", "dtdryperiodsec;INT", "rroutputno;INT", "rrfolderpath;TEXT", "rrname;TEXT", "dtfixedsec;INT" } },
                { "msm_HDProject", new List<string> { "scenarioid;TEXT", "description;TEXT", "activeproject;INT", "crffileno;INT", "crffilename;TEXT", "rtccomputationno;INT", "ltsno;INT", "generatejoblistno;INT", "mjlfilename;TEXT", "adcomputationno;INT", "wqcomputationno;INT", "stcomputationno;INT", "gradedsedimentno;INT", "elcomputationno;INT", "elintegrationno;INT", "computationbegin;TIMESTAMP", "computationend;TIMESTAMP", "timesteptype;INT", "dtfixedsec;INT", "dtminsec;INT", "dtmaxsec;INT", "dtincreasefactor;DOUBLE PRECISION", "adpnetworkfileno;INT", "adpfilename;TEXT", "hdhotstartno;INT", "hdhotstartfilename;TEXT", "hdhotstartdatetime;TIMESTAMP", "adhotstartno;INT", "adhotstartfilename;TEXT", "adhotstartdatetime;TIMESTAMP", "summaryid;TEXT", "hdoutputno;INT", "hdfolderpath;TEXT", "hdname;TEXT", "useroutputno;INT", "useroutputselectionid;TEXT", "dtsavehour;INT", "dtsavemin;INT", "dtsavesec;INT" } },
                { "msm_LIDusage", new List<string> { "catchmentid;TEXT", "lidid;TEXT", "includeno;INT", "replicatenumber;INT", "initsatsurface;DOUBLE PRECISION", "initsatsoil;DOUBLE PRECISION", "initsatstorage;DOUBLE PRECISION", "width;DOUBLE PRECISION", "collectingno;INT", "unitarea;DOUBLE PRECISION", "unitareapercent;DOUBLE PRECISION", "collectingarea;DOUBLE PRECISION", "collectingareapercent;DOUBLE PRECISION" } },
                { "msm_LIDcontrol", new List<string> { "lidtypeno;INT", "storht;DOUBLE PRECISION", "vegfrac;DOUBLE PRECISION", "xslope;DOUBLE PRECISION", "rough;DOUBLE PRECISION", "slope;DOUBLE PRECISION", "sthick;DOUBLE PRECISION", "por;DOUBLE PRECISION", "fc;DOUBLE PRECISION", "wp;DOUBLE PRECISION", "sflowcalculationno;INT", "leakagecapacity;DOUBLE PRECISION", "infiltrationcapacity;DOUBLE PRECISION", "ksat;DOUBLE PRECISION", "kcoeff;DOUBLE PRECISION", "suct;DOUBLE PRECISION", "pthick;DOUBLE PRECISION", "pvporosity;DOUBLE PRECISION", "fracimp;DOUBLE PRECISION", "perm;DOUBLE PRECISION", "pvclog;DOUBLE PRECISION", "height;DOUBLE PRECISION", "svporosity;DOUBLE PRECISION", "filt;DOUBLE PRECISION", "svclog;DOUBLE PRECISION", "hoffset;DOUBLE PRECISION", "expon;DOUBLE PRECISION", "delay;DOUBLE PRECISION", "draincapacitytypeno;INT", "draincapacityarea;DOUBLE PRECISION", "draincapacityflow;DOUBLE PRECISION", "dmthick;DOUBLE PRECISION", "dmvporosity;DOUBLE PRECISION", "dmrough;DOUBLE PRECISION" } },
                { "m_Station", new List<string> { "locationtype;INT", "locationid;TEXT", "chainage;INT", "bottomlevel;DOUBLE PRECISION", "datasource;TEXT", "assetname;TEXT", "submodelno;INT", "description;TEXT", "element_s;INT", "nettypeno;INT" } },
                { "m_StationCon", new List<string> { "stationid;TEXT", "locationid;TEXT" } },
                { "m_Measurement", new List<string> { "measurementstationid;TEXT", "tsfilename;TEXT", "tsitemname;TEXT" } },
                { "msm_ECOLABTemplate", new List<string> { "applyno;INT", "templatefilename;TEXT", "typeno;INT", "connectiontypeno;INT", "listid;TEXT", "nodeid;TEXT", "linkid;TEXT", "description;TEXT" } },
                { "msm_ECOLABComponent", new List<string> { "ecolabtemplateid;TEXT", "statevariableid;TEXT", "id;INT", "adcomponentid;TEXT", "conversionfactor;DOUBLE PRECISION", "description;TEXT" } },
                { "msm_ECOLABForcing", new List<string> { "ecolabtemplateid;TEXT", "forcingid;TEXT", "id;INT", "tstypeno;INT", "value;DOUBLE PRECISION", "tsfilename;TEXT", "tsitemno;INT", "tsitemid;TEXT", "description;TEXT" } },
                { "msm_ECOLABCoeff", new List<string> { "ecolabtemplateid;TEXT", "id;INT", "coeffid;TEXT", "value;DOUBLE PRECISION", "description;TEXT" } },
                { "m_StatusCode", new List<string> { "statuscodetypeno;INT", "statuscodeno;INT", "statuscodename;TEXT" } },
                { "msm_2DOverland", new List<string> { "model2dselection;INT", "cellratio;INT", "fillmissingvalue;INT", "maxsearchradius;DOUBLE PRECISION", "model2darea;DOUBLE PRECISION", "modelarealayername;TEXT", "llx;DOUBLE PRECISION", "lly;DOUBLE PRECISION", "urx;DOUBLE PRECISION", "ury;DOUBLE PRECISION", "landvalue;INT", "hdemspecifiedvalue;DOUBLE PRECISION", "dryingdepth;DOUBLE PRECISION", "floodingdepth;DOUBLE PRECISION", "bedresistance;INT", "constantmanning;DOUBLE PRECISION", "eddyviscosity;INT", "eddyvalue;DOUBLE PRECISION", "eddyformulation;INT", "raininclude;INT", "timeseriesfile;TEXT", "defaultcouplingarea;DOUBLE PRECISION", "squareareacell;DOUBLE PRECISION", "all2dradius;DOUBLE PRECISION", "autoaligncells;INT", "demrastername;TEXT", "grounditemname;TEXT", "bedresistancerastername;TEXT", "manningnoitemname;TEXT", "modelcellsize;DOUBLE PRECISION", "selectraster;TEXT", "specifiedvalue;DOUBLE PRECISION", "grounditemunit;INT", "manningunit;INT", "brapplyno;INT", "brspatiallytypeno;INT", "broutside;DOUBLE PRECISION", "wlconstant;DOUBLE PRECISION", "wlapplyno;INT", "wlspatiallytypeno;INT", "wloutside;DOUBLE PRECISION", "wllayername;TEXT", "wlitemname;TEXT", "wlitemunit;TEXT", "wlconstantspatiallyno;INT", "boundarywidth;DOUBLE PRECISION", "boundaryindentation;DOUBLE PRECISION" } },
                { "ms_2DInitialCondition", new List<string> { "initialwaterlevel;DOUBLE PRECISION", "priority;INT" } },
                { "ms_2DBedResistance", new List<string> { "manning;DOUBLE PRECISION", "priority;INT", "description;TEXT" } },
                { "ms_2DBoundary", new List<string> { "applyboundaryno;INT", "typeno;INT", "bcstartx;DOUBLE PRECISION", "bcstarty;DOUBLE PRECISION", "bcendx;DOUBLE PRECISION", "bcendy;DOUBLE PRECISION", "variationno;INT", "constantvalue;DOUBLE PRECISION", "bridgetypeno;INT", "tsconnection;TEXT", "timeseriesname;TEXT", "datatypename;TEXT", "bcstartx_c;DOUBLE PRECISION", "bcstarty_c;DOUBLE PRECISION", "bcendx_c;DOUBLE PRECISION", "bcendy_c;DOUBLE PRECISION" } },
                { "msm_SWQPollutant", new List<string> { "methodno;INT", "catchmentid;TEXT", "componentid;TEXT", "srcconc;DOUBLE PRECISION", "frcconc;DOUBLE PRECISION", "totconc;DOUBLE PRECISION", "srcdatasetid;TEXT", "frcdatasetid;TEXT", "totdatasetid;TEXT", "k;DOUBLE PRECISION", "adwpini;DOUBLE PRECISION", "adwpmin;DOUBLE PRECISION", "exponent;DOUBLE PRECISION", "eventthreshold;DOUBLE PRECISION" } },
                { "msm_HtmlSummary", new List<string> { "summarynodeno;INT", "summaryweirno;INT", "summarypumpno;INT", "summarylinkno;INT", "summarylinklevelno;INT", "summarylinkdischargeno;INT", "summarylinkvelocityno;INT", "summarylinkinputno;INT", "nodeselectionno;INT", "nodeselectionname;TEXT", "linkselectionno;INT", "linkselectionname;TEXT" } }
            };
        }

        /// <summary>
        /// Rebuilds every table from scratch: for each of the 78 names it drops the table if
        /// present, losing its rows, then creates it again empty. The connection must already be
        /// open; this method neither opens nor closes it, and ExecuteNonQuery needs an open
        /// connection. No transaction is started here and the statements run one by one. An
        /// exception from any of them ends the method at that point: earlier tables are already new
        /// and empty, the failing one may be left dropped, and later ones keep whatever they held.
        /// </summary>
        public static void CreateTables(IDbConnection connection)
        {
            // One command object serves all 156 statements, two per table. Only CommandText
            // changes between executions, so no parameters or other settings carry over between
            // tables.
            var command = connection.CreateCommand();

            // The drop must come before the create because none of the CREATE statements has an IF
            // NOT EXISTS clause, so each would fail against a table that is already there. The IF
            // EXISTS guard lets the drop succeed on an empty database where there is nothing to
            // remove. The same drop-then-create pair repeats for every table below.
            command.CommandText = "drop table if exists m_Configuration;";
            // Executes the drop immediately. The row count that ExecuteNonQuery returns is
            // ignored, as it is for every statement in both methods.
            command.ExecuteNonQuery();

            // Shows the pattern every CREATE statement in this class follows: muid TEXT, altid INT
            // and active INT, then the table's own columns, then PRIMARY KEY (muid, altid).
            // Because the key is composite, one muid can appear once per altid. For example, rows
            // ("A", 0) and ("A", 1) can coexist, but the database rejects a second ("A", 0). The
            // columns after active match the m_Configuration entry in Tables in name, type and
            // order.
            command.CommandText = "CREATE TABLE m_Configuration (muid TEXT, altid INT, active INT, section TEXT, comment TEXT, valueint INT, valuedouble DOUBLE PRECISION, valuetext TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            // Dropping removes the rows together with the definition, and nothing here copies data
            // out first. Running CreateTables on a populated database therefore leaves every
            // listed table empty, including those whose create statement succeeds.
            command.CommandText = "drop table if exists msm_BBoundary;";
            command.ExecuteNonQuery();

            // msm_BBoundary has 34 columns after active, and its Tables entry lists the same 34
            // names in this order. validitybegin and validityend are its only TIMESTAMP columns.
            // None of its TEXT id columns (catchid, nodeid, linkid, dpprofileid) is tied to
            // another table, because no statement in this class declares a foreign key.
            command.CommandText = "CREATE TABLE msm_BBoundary (muid TEXT, altid INT, active INT, typeno INT, groupno INT, gridtypeno INT, applyboundaryno INT, connectiontypeno INT, listname TEXT, loadcategoryno INT, sourcelocationno INT, sourcexcoor DOUBLE PRECISION, sourceycoor DOUBLE PRECISION, catchid TEXT, nodeid TEXT, linkid TEXT, distance DOUBLE PRECISION, distributeno INT, kmix DOUBLE PRECISION, catchloadno INT, openboundaryno INT, loadtypeno INT, description TEXT, variationno INT, constantvalue DOUBLE PRECISION, cyclicvalue DOUBLE PRECISION, dpprofileid TEXT, tsconnection TEXT, datatypename TEXT, timeseriesname TEXT, validityintervalno INT, validitybegin TIMESTAMP, validityend TIMESTAMP, startupno INT, startupvalue DOUBLE PRECISION, startuptime DOUBLE PRECISION, fraction DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_WQBoundaryProperties;";
            command.ExecuteNonQuery();

            // msm_WQBoundaryProperties repeats many msm_BBoundary column names with the same
            // types, from variationno through fraction. It adds boundaryid, wqboundarytypeno,
            // trapcomponentid and trapfractionid. The schema does not check boundaryid against
            // msm_BBoundary rows; any text value is accepted.
            command.CommandText = "CREATE TABLE msm_WQBoundaryProperties (muid TEXT, altid INT, active INT, boundaryid TEXT, wqboundarytypeno INT, description TEXT, variationno INT, constantvalue DOUBLE PRECISION, cyclicvalue DOUBLE PRECISION, dpprofileid TEXT, trapcomponentid TEXT, trapfractionid TEXT, tsconnection TEXT, datatypename TEXT, timeseriesname TEXT, startupno INT, startupvalue DOUBLE PRECISION, startuptime DOUBLE PRECISION, fraction DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ADComponent;";
            command.ExecuteNonQuery();

            // msm_ADComponent is among the narrowest tables: only decayconst DOUBLE PRECISION and
            // typeno INT follow active, in the same order as its Tables entry.
            command.CommandText = "CREATE TABLE msm_ADComponent (muid TEXT, altid INT, active INT, decayconst DOUBLE PRECISION, typeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LoadPoint;";
            command.ExecuteNonQuery();

            // The date column of msm_LoadPoint is declared TEXT here and in its Tables entry, so
            // values are stored as whatever text the caller writes. No date check happens at the
            // schema level, unlike the TIMESTAMP columns used elsewhere in this class.
            command.CommandText = "CREATE TABLE msm_LoadPoint (muid TEXT, altid INT, active INT, loadcategoryno INT, loadflow DOUBLE PRECISION, loadunits DOUBLE PRECISION, loadconnectiontypeno INT, nodeid TEXT, linkid TEXT, startchainage DOUBLE PRECISION, endchainage DOUBLE PRECISION, description TEXT, datasource TEXT, assetname TEXT, loadowner TEXT, loadlocation TEXT, date TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LoadPointConnection;";
            command.ExecuteNonQuery();

            // msm_LoadPointConnection adds only two TEXT columns, loadpointid and locationid. Only
            // (muid, altid) is unique, so the same pair of ids can appear in several rows under
            // different muid values.
            command.CommandText = "CREATE TABLE msm_LoadPointConnection (muid TEXT, altid INT, active INT, loadpointid TEXT, locationid TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_DPProfile;";
            command.ExecuteNonQuery();

            // ms_DPProfile carries two INT columns, interpolationno and datarelationno.
            // ms_DPProfileD, created next, holds a profileid TEXT column, and no constraint ties
            // those values to muid in this table.
            command.CommandText = "CREATE TABLE ms_DPProfile (muid TEXT, altid INT, active INT, interpolationno INT, datarelationno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_DPProfileD;";
            command.ExecuteNonQuery();

            // ms_DPProfileD has no uniqueness on profileid plus sqn, and neither do the other
            // tables here with a sqn column (ms_DPPatternD, ms_CRSD, ms_ProcessedCRSD, ms_TopoD,
            // msm_OnGradeD and ms_TabD). Only (muid, altid) is unique, so the database accepts two
            // rows with the same profileid and the same sqn.
            command.CommandText = "CREATE TABLE ms_DPProfileD (muid TEXT, altid INT, active INT, profileid TEXT, sqn INT, patternid TEXT, scheduleid TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_DPPattern;";
            command.ExecuteNonQuery();

            // ms_DPPattern keeps deltat as INT and description as TEXT, matching its Tables entry
            // in order.
            command.CommandText = "CREATE TABLE ms_DPPattern (muid TEXT, altid INT, active INT, deltat INT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_DPPatternD;";
            command.ExecuteNonQuery();

            // ms_DPPatternD is the only table here with a TIME column, named time, recorded in
            // Tables as "time;TIME". This class only passes the type name through, so how a TIME
            // value is stored and read back depends on the database behind the connection.
            command.CommandText = "CREATE TABLE ms_DPPatternD (muid TEXT, altid INT, active INT, patternid TEXT, sqn INT, time TIME, dpvalue DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_DPSchedule;";
            command.ExecuteNonQuery();

            // ms_DPSchedule uses separately numbered INT columns: daysno, datesno and monthsno,
            // then weekday1 to weekday7, monthday1 to monthday31 and month1 to month12. That makes
            // 3 + 7 + 31 + 12 = 53 columns after active. Adding or reordering any of them means
            // changing this statement, the matching CreateTable case and the Tables entry
            // together.
            command.CommandText = "CREATE TABLE ms_DPSchedule (muid TEXT, altid INT, active INT, daysno INT, datesno INT, monthsno INT, weekday1 INT, weekday2 INT, weekday3 INT, weekday4 INT, weekday5 INT, weekday6 INT, weekday7 INT, monthday1 INT, monthday2 INT, monthday3 INT, monthday4 INT, monthday5 INT, monthday6 INT, monthday7 INT, monthday8 INT, monthday9 INT, monthday10 INT, monthday11 INT, monthday12 INT, monthday13 INT, monthday14 INT, monthday15 INT, monthday16 INT, monthday17 INT, monthday18 INT, monthday19 INT, monthday20 INT, monthday21 INT, monthday22 INT, monthday23 INT, monthday24 INT, monthday25 INT, monthday26 INT, monthday27 INT, monthday28 INT, monthday29 INT, monthday30 INT, monthday31 INT, month1 INT, month2 INT, month3 INT, month4 INT, month5 INT, month6 INT, month7 INT, month8 INT, month9 INT, month10 INT, month11 INT, month12 INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_DPSpecDay;";
            command.ExecuteNonQuery();

            // ms_DPSpecDay stores dpdate as TIMESTAMP next to typeno and dpweekdayno, both INT.
            command.CommandText = "CREATE TABLE ms_DPSpecDay (muid TEXT, altid INT, active INT, typeno INT, dpweekdayno INT, dpdate TIMESTAMP, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_CRS;";
            command.ExecuteNonQuery();

            // ms_CRS carries typeno and allowrecalculation as INT and description as TEXT; none of
            // them is constrained to a range by the schema.
            command.CommandText = "CREATE TABLE ms_CRS (muid TEXT, altid INT, active INT, typeno INT, allowrecalculation INT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_CRSD;";
            command.ExecuteNonQuery();

            // ms_CRSD pairs crsid TEXT and sqn INT with two DOUBLE PRECISION columns, hx and wz.
            // ms_ProcessedCRSD, created next, shares crsid and sqn but has six different DOUBLE
            // PRECISION columns. Rows in the two tables are not linked by the schema.
            command.CommandText = "CREATE TABLE ms_CRSD (muid TEXT, altid INT, active INT, crsid TEXT, sqn INT, hx DOUBLE PRECISION, wz DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_ProcessedCRSD;";
            command.ExecuteNonQuery();

            // ms_ProcessedCRSD declares its columns in the order crsid, sqn, level, flowarea,
            // radii, storagewidth, additionalsurfacearea, resistancefactor. Code that inserts by
            // position without naming columns must follow that order after muid, altid and active.
            command.CommandText = "CREATE TABLE ms_ProcessedCRSD (muid TEXT, altid INT, active INT, crsid TEXT, sqn INT, level DOUBLE PRECISION, flowarea DOUBLE PRECISION, radii DOUBLE PRECISION, storagewidth DOUBLE PRECISION, additionalsurfacearea DOUBLE PRECISION, resistancefactor DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Link;";
            command.ExecuteNonQuery();

            // msm_Link has 38 columns after active, matching its Tables entry. _fromnodeid and
            // _tonodeid begin with an underscore, and queries must use that exact spelling because
            // nothing here maps between name forms. enabled, the last column, appears in no other
            // table. crsid, topographyid and materialid are plain TEXT with no link to ms_CRS,
            // ms_Topo or ms_Material enforced.
            command.CommandText = "CREATE TABLE msm_Link (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, maxdx DOUBLE PRECISION, typeno INT, description TEXT, length DOUBLE PRECISION, uplevel DOUBLE PRECISION, dwlevel DOUBLE PRECISION, width DOUBLE PRECISION, height DOUBLE PRECISION, diameter DOUBLE PRECISION, crsid TEXT, topographyid TEXT, materialid TEXT, frictypeno INT, fricno INT, manning DOUBLE PRECISION, rough DOUBLE PRECISION, hwcoef DOUBLE PRECISION, pmapprno INT, nonreturnno INT, slot DOUBLE PRECISION, slotno INT, grid INT, gridno INT, manbott DOUBLE PRECISION, mantop DOUBLE PRECISION, manexp DOUBLE PRECISION, regulationtypeno INT, functionid TEXT, controlnodeaid TEXT, controlnodebid TEXT, flowregno INT, datasource TEXT, assetname TEXT, element_s INT, nettypeno INT, enabled INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_Material;";
            command.ExecuteNonQuery();

            // ms_Material repeats the names manning and hwcoef that msm_Link also declares, both
            // DOUBLE PRECISION. The schema keeps the two sets of values independent, and nothing
            // here copies one into the other.
            command.CommandText = "CREATE TABLE ms_Material (muid TEXT, altid INT, active INT, manning DOUBLE PRECISION, eqrough DOUBLE PRECISION, hwcoef DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_Topo;";
            command.ExecuteNonQuery();

            // ms_Topo has nothing beyond muid, altid and active, which is why its Tables entry is
            // an empty list. A row here holds only its key and the active value.
            command.CommandText = "CREATE TABLE ms_Topo (muid TEXT, altid INT, active INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_TopoD;";
            command.ExecuteNonQuery();

            // ms_TopoD stores chainage and bottomlevel as DOUBLE PRECISION, alongside topoid, sqn
            // and crsid, and three manning columns plus varmanno INT.
            command.CommandText = "CREATE TABLE ms_TopoD (muid TEXT, altid INT, active INT, topoid TEXT, sqn INT, crsid TEXT, chainage DOUBLE PRECISION, bottomlevel DOUBLE PRECISION, varmanno INT, manningtop DOUBLE PRECISION, manningbottom DOUBLE PRECISION, manningexp DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Node;";
            command.ExecuteNonQuery();

            // msm_Node has 44 columns after active. Nine of them end in _2d, from coupling_2d
            // through exponent_2d. lossparid is TEXT and is not checked against msm_LossPar. The
            // trailing datasource, assetname, submodelno, description, element_s and nettypeno
            // appear in this same order in the Tables entry.
            command.CommandText = "CREATE TABLE msm_Node (muid TEXT, altid INT, active INT, typeno INT, invertlevel DOUBLE PRECISION, groundlevel DOUBLE PRECISION, diameter DOUBLE PRECISION, criticallevel DOUBLE PRECISION, lossparid TEXT, geometryid TEXT, lossparno INT, losstypeno INT, losscoeffkm DOUBLE PRECISION, losscoeffcontraction DOUBLE PRECISION, losscoefftotal DOUBLE PRECISION, effareano INT, pmtypeno INT, pmlevel DOUBLE PRECISION, covertypeno INT, bufferpressure DOUBLE PRECISION, spillcoef DOUBLE PRECISION, qhtypeno INT, outletqhid TEXT, inletcontrolno INT, maxinlet DOUBLE PRECISION, coupling_2d INT, maxflow_2d DOUBLE PRECISION, couplingmethod_2d INT, orificecoef_2d DOUBLE PRECISION, qdh_2d DOUBLE PRECISION, inletarea_2d DOUBLE PRECISION, crestwidth_2d DOUBLE PRECISION, scalefactor_2d DOUBLE PRECISION, exponent_2d DOUBLE PRECISION, infiltrationno INT, initialwl DOUBLE PRECISION, infconstvalue DOUBLE PRECISION, kfsside DOUBLE PRECISION, porosityfill DOUBLE PRECISION, kfsbottomno INT, kfsbottom DOUBLE PRECISION, datasource TEXT, assetname TEXT, submodelno INT, description TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Weir;";
            command.ExecuteNonQuery();

            // msm_Weir spells coupled2d without an underscore, unlike the _2d columns of msm_Node,
            // and msm_Pump uses the same spelling. Queries must follow each table's own form.
            // shape_length is the one column here with an inner underscore.
            command.CommandText = "CREATE TABLE msm_Weir (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, description TEXT, coeff DOUBLE PRECISION, crestlevel DOUBLE PRECISION, crestwidth DOUBLE PRECISION, typeno INT, flapno INT, angleno INT, shape_length DOUBLE PRECISION, qhid TEXT, weircrestid TEXT, controltypeno INT, maxcrestlevel DOUBLE PRECISION, mincrestlevel DOUBLE PRECISION, maxcrestlevelincreasespeed DOUBLE PRECISION, maxcrestleveldecreasespeed DOUBLE PRECISION, coupled2d INT, datasource TEXT, assetname TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Valve;";
            command.ExecuteNonQuery();

            // msm_Valve places _fromnodeid and _tonodeid after opening, where msm_Link and
            // msm_Weir put them first. It ends with nettypeno, element_s, assetname, datasource,
            // the reverse of msm_Link's datasource, assetname, element_s, nettypeno. Positional
            // inserts must follow each table's own order.
            command.CommandText = "CREATE TABLE msm_Valve (muid TEXT, altid INT, active INT, description TEXT, invertlevel DOUBLE PRECISION, diameter DOUBLE PRECISION, controltypeno INT, area DOUBLE PRECISION, opening DOUBLE PRECISION, _fromnodeid TEXT, _tonodeid TEXT, flapno INT, ratingcurveid TEXT, maxvalveopening DOUBLE PRECISION, minvalveopening DOUBLE PRECISION, maxvalvespeed DOUBLE PRECISION, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Orifice;";
            command.ExecuteNonQuery();

            // msm_Orifice declares diameter, width, height and crsid together. Its _fromnodeid and
            // _tonodeid again sit mid-list, after dischargecoeff. The four gate-level columns are
            // DOUBLE PRECISION and controltypeno is INT.
            command.CommandText = "CREATE TABLE msm_Orifice (muid TEXT, altid INT, active INT, description TEXT, flapno INT, invertlevel DOUBLE PRECISION, diameter DOUBLE PRECISION, width DOUBLE PRECISION, height DOUBLE PRECISION, typeno INT, crsid TEXT, controltypeno INT, dischargecoeff DOUBLE PRECISION, _fromnodeid TEXT, _tonodeid TEXT, maxgatelevel DOUBLE PRECISION, mingatelevel DOUBLE PRECISION, maxgatelevelincreasespeed DOUBLE PRECISION, maxgateleveldecreasespeed DOUBLE PRECISION, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_OnGrade;";
            command.ExecuteNonQuery();

            // msm_OnGrade, like ms_Topo, has only the shared columns and an empty Tables list.
            // msm_OnGradeD, created next, refers to it only through a plain captureid TEXT column.
            command.CommandText = "CREATE TABLE msm_OnGrade (muid TEXT, altid INT, active INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_OnGradeD;";
            command.ExecuteNonQuery();

            // msm_OnGradeD keys each row on (muid, altid) only, so several rows may share
            // captureid and sqn.
            command.CommandText = "CREATE TABLE msm_OnGradeD (muid TEXT, altid INT, active INT, captureid TEXT, sqn INT, slope DOUBLE PRECISION, qqrelationid TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_CurbInlet;";
            command.ExecuteNonQuery();

            // msm_CurbInlet keeps invertlevel and invertlevel_c as two separate DOUBLE PRECISION
            // columns. noofcurbinlets, slopeno and blockageno are INT, and captureid and
            // dqrelationid are plain TEXT with no constraint.
            command.CommandText = "CREATE TABLE msm_CurbInlet (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, typeno INT, freeboard DOUBLE PRECISION, invertlevel DOUBLE PRECISION, invertlevel_c DOUBLE PRECISION, captureid TEXT, dqrelationid TEXT, noofcurbinlets INT, slopeno INT, slope DOUBLE PRECISION, blockageno INT, blockage DOUBLE PRECISION, oriwidth DOUBLE PRECISION, oriheight DOUBLE PRECISION, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Pump;";
            command.ExecuteNonQuery();

            // msm_Pump stores qmaxsetid and qminsetid as TEXT and all level and time settings as
            // DOUBLE PRECISION. coupled2d is INT, as in msm_Weir. The table ends with nettypeno,
            // element_s, assetname, datasource, description.
            command.CommandText = "CREATE TABLE msm_Pump (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, qmaxsetid TEXT, qminsetid TEXT, wetwellsetpoint DOUBLE PRECISION, regno INT, speedno INT, controltypeno INT, captypeno INT, dutypoint DOUBLE PRECISION, startlevel DOUBLE PRECISION, stoplevel DOUBLE PRECISION, offset1 DOUBLE PRECISION, offset2 DOUBLE PRECISION, acctime DOUBLE PRECISION, dectime DOUBLE PRECISION, maxstartlevel DOUBLE PRECISION, minstoplevel DOUBLE PRECISION, mintimeon DOUBLE PRECISION, mintimeoff DOUBLE PRECISION, coupled2d INT, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LossPar;";
            command.ExecuteNonQuery();

            // msm_LossPar has four INT columns around a single DOUBLE PRECISION coeff; no range is
            // enforced on any of them.
            command.CommandText = "CREATE TABLE msm_LossPar (muid TEXT, altid INT, active INT, outletshapeno INT, coeffno INT, coeff DOUBLE PRECISION, effareano INT, limitno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Catchment;";
            command.ExecuteNonQuery();

            // msm_Catchment is the widest table in this class, with 73 columns after active.
            // modelaconctime is declared INT, while the neighbouring model columns that hold
            // measures are mostly DOUBLE PRECISION. Its Tables entry carries the same 73 names, so
            // any column change has three places to update.
            command.CommandText = "CREATE TABLE msm_Catchment (muid TEXT, altid INT, active INT, area DOUBLE PRECISION, persons INT, hydrologicalmodelno INT, addflowno INT, addflow DOUBLE PRECISION, rdiino INT, rdiiarea DOUBLE PRECISION, parrdiiid TEXT, modelaimparea DOUBLE PRECISION, modelaparaid TEXT, modelalocalno INT, modelaconctime INT, modelarfactor DOUBLE PRECISION, modelailoss DOUBLE PRECISION, modelacoeffno INT, modelatacoeff DOUBLE PRECISION, modelatacurveid TEXT, modelbparbid TEXT, modelblocalno INT, modelblength DOUBLE PRECISION, modelbslope DOUBLE PRECISION, modelbaisteep DOUBLE PRECISION, modelbaiflat DOUBLE PRECISION, modelbapsmall DOUBLE PRECISION, modelbapmedium DOUBLE PRECISION, modelbaplarge DOUBLE PRECISION, modelbmisteep DOUBLE PRECISION, modelbmiflat DOUBLE PRECISION, modelbmpsmall DOUBLE PRECISION, modelbmpmedium DOUBLE PRECISION, modelbmplarge DOUBLE PRECISION, modelclength DOUBLE PRECISION, modelcslope DOUBLE PRECISION, modelc1effectivearea DOUBLE PRECISION, modelc1parcid TEXT, modelc1localno INT, modelc1timeconst DOUBLE PRECISION, modelc1lagtime DOUBLE PRECISION, modelc1redfactor DOUBLE PRECISION, modelc1iloss DOUBLE PRECISION, modelc2imperviousarea DOUBLE PRECISION, modelc2parcid TEXT, modelc2localno INT, modelc2timeconst DOUBLE PRECISION, modelc2lagtime DOUBLE PRECISION, modelc2redfactor DOUBLE PRECISION, modelc2iloss DOUBLE PRECISION, modeluhmareafactor DOUBLE PRECISION, modeluhmmethodno INT, modeluhmcp DOUBLE PRECISION, modeluhmsuhslope DOUBLE PRECISION, modeluhmlossmodelno INT, modeluhminitloss DOUBLE PRECISION, modeluhmconstloss DOUBLE PRECISION, modeluhmrunoffcoeff DOUBLE PRECISION, modeluhmcurvenum DOUBLE PRECISION, modeluhmamc INT, modeluhminitabstractdepth DOUBLE PRECISION, modeluhmlagtimemethodno INT, modeluhmlagtime DOUBLE PRECISION, modeluhmhydrauliclength DOUBLE PRECISION, modeluhmlagcurvenum INT, modeluhmslope DOUBLE PRECISION, modeluhmsuhct DOUBLE PRECISION, modeluhmsuhl DOUBLE PRECISION, modeluhmsuhlc DOUBLE PRECISION, modeluhmstreamslope DOUBLE PRECISION, modeluhmbasfactor DOUBLE PRECISION, description TEXT, datasource TEXT, assetname TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_CatchCon;";
            command.ExecuteNonQuery();

            // msm_CatchCon holds catchid together with both nodeid and linkid, plus startchainage
            // and endchainage. No column anywhere in this class is declared NOT NULL, so the
            // schema accepts rows with any of these non-key columns left empty.
            command.CommandText = "CREATE TABLE msm_CatchCon (muid TEXT, altid INT, active INT, catchid TEXT, nodeid TEXT, linkid TEXT, rrfraction DOUBLE PRECISION, pefraction DOUBLE PRECISION, startchainage DOUBLE PRECISION, endchainage DOUBLE PRECISION, typeno INT, nettypeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_HParRDII;";
            command.ExecuteNonQuery();

            // msm_HParRDII has 21 columns after active. All are DOUBLE PRECISION except
            // snowmeltno, which is INT. parrdiiid in msm_Catchment is plain TEXT and is not tied
            // to this table.
            command.CommandText = "CREATE TABLE msm_HParRDII (muid TEXT, altid INT, active INT, umax DOUBLE PRECISION, lmax DOUBLE PRECISION, cqof DOUBLE PRECISION, gwcarea DOUBLE PRECISION, ck DOUBLE PRECISION, ckif DOUBLE PRECISION, ckbf DOUBLE PRECISION, snowmeltno INT, snowmeltc DOUBLE PRECISION, tof DOUBLE PRECISION, tif DOUBLE PRECISION, tg DOUBLE PRECISION, initu DOUBLE PRECISION, initl DOUBLE PRECISION, initgwl DOUBLE PRECISION, initof DOUBLE PRECISION, initif DOUBLE PRECISION, gwsy DOUBLE PRECISION, gwlmin DOUBLE PRECISION, gwlbf0 DOUBLE PRECISION, gwlfl1 DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_Tab;";
            command.ExecuteNonQuery();

            // ms_Tab carries description TEXT and typeno INT; its row values in ms_TabD refer back
            // only through a tabid TEXT column.
            command.CommandText = "CREATE TABLE ms_Tab (muid TEXT, altid INT, active INT, description TEXT, typeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_TabD;";
            command.ExecuteNonQuery();

            // ms_TabD gives each row three DOUBLE PRECISION values and a datetime TIMESTAMP
            // alongside tabid and sqn. Since none is NOT NULL, a row may fill any subset of them.
            command.CommandText = "CREATE TABLE ms_TabD (muid TEXT, altid INT, active INT, tabid TEXT, sqn INT, value1 DOUBLE PRECISION, value2 DOUBLE PRECISION, value3 DOUBLE PRECISION, datetime TIMESTAMP, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_HParA;";
            command.ExecuteNonQuery();

            // msm_HParA mixes DOUBLE PRECISION factors with tamethodno INT and tacurveid TEXT, in
            // the same order as its Tables entry.
            command.CommandText = "CREATE TABLE msm_HParA (muid TEXT, altid INT, active INT, redfactor DOUBLE PRECISION, initloss DOUBLE PRECISION, conctime DOUBLE PRECISION, tamethodno INT, tacurveid TEXT, tacoeff DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_HParB;";
            command.ExecuteNonQuery();

            // msm_HParB has 26 columns after active, all DOUBLE PRECISION, with no INT or TEXT
            // column at all.
            command.CommandText = "CREATE TABLE msm_HParB (muid TEXT, altid INT, active INT, wetsteep DOUBLE PRECISION, wetflat DOUBLE PRECISION, wetsmall DOUBLE PRECISION, wetmedium DOUBLE PRECISION, wetlarge DOUBLE PRECISION, storageflat DOUBLE PRECISION, storagesmall DOUBLE PRECISION, storagemedium DOUBLE PRECISION, storagelarge DOUBLE PRECISION, infmaxsmall DOUBLE PRECISION, infmaxmedium DOUBLE PRECISION, infmaxlarge DOUBLE PRECISION, infminsmall DOUBLE PRECISION, infminmedium DOUBLE PRECISION, infminlarge DOUBLE PRECISION, infexpwetsmall DOUBLE PRECISION, infexpwetmedium DOUBLE PRECISION, infexpwetlarge DOUBLE PRECISION, infexpdrysmall DOUBLE PRECISION, infexpdrymedium DOUBLE PRECISION, infexpdrylarge DOUBLE PRECISION, manningsteep DOUBLE PRECISION, manningflat DOUBLE PRECISION, manningsmall DOUBLE PRECISION, manningmedium DOUBLE PRECISION, manninglarge DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_HParC;";
            command.ExecuteNonQuery();

            // msm_HParC has nine columns after active; infiltrno is the only INT and the rest are
            // DOUBLE PRECISION.
            command.CommandText = "CREATE TABLE msm_HParC (muid TEXT, altid INT, active INT, maxcap DOUBLE PRECISION, rfactor DOUBLE PRECISION, iloss DOUBLE PRECISION, lagtime DOUBLE PRECISION, infiltrno INT, mincap DOUBLE PRECISION, wetcond DOUBLE PRECISION, drycond DOUBLE PRECISION, ctime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_Option;";
            command.ExecuteNonQuery();

            // msm_Option is the third table with no columns beyond the shared three and an empty
            // Tables list.
            command.CommandText = "CREATE TABLE msm_Option (muid TEXT, altid INT, active INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_RTCSensor;";
            command.ExecuteNonQuery();

            // msm_RTCSensor keeps six separate location id columns, one per kind, all TEXT.
            // locationno is INT and chainage is DOUBLE PRECISION.
            command.CommandText = "CREATE TABLE msm_RTCSensor (muid TEXT, altid INT, active INT, typeno INT, locationno INT, nodelocationid TEXT, linklocationid TEXT, weirlocationid TEXT, orificelocationid TEXT, valvelocationid TEXT, pumplocationid TEXT, componentid TEXT, ruleid TEXT, tsfilename TEXT, tsitemname TEXT, chainage DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_RTC;";
            command.ExecuteNonQuery();

            // msm_RTC stores five id columns as TEXT next to structuretypeno INT and description.
            // The schema does not require exactly one of the ids to be filled.
            command.CommandText = "CREATE TABLE msm_RTC (muid TEXT, altid INT, active INT, pumpid TEXT, structuretypeno INT, weirid TEXT, valveid TEXT, orifricegateid TEXT, orificeweirid TEXT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_RTCRule;";
            command.ExecuteNonQuery();

            // msm_RTCRule declares startlevel, stoplevel, pid, pidinput, pidsetpoint, weirlevel,
            // gateposition and valveopening as TEXT. msm_Pump stores its own startlevel and
            // stoplevel as DOUBLE PRECISION, so code comparing the two must convert. rtcmuid is
            // plain TEXT.
            command.CommandText = "CREATE TABLE msm_RTCRule (muid TEXT, altid INT, active INT, rtcmuid TEXT, sequenceno INT, description TEXT, condition TEXT, blocktime DOUBLE PRECISION, controltypeno INT, startlevel TEXT, stoplevel TEXT, pid TEXT, pidinput TEXT, pidsetpoint TEXT, weirlevel TEXT, gateposition TEXT, valveopening TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_RTCPID;";
            command.ExecuteNonQuery();

            // msm_RTCPID holds six DOUBLE PRECISION columns, from pfactor through alpha3, and
            // nothing else beyond the shared three.
            command.CommandText = "CREATE TABLE msm_RTCPID (muid TEXT, altid INT, active INT, pfactor DOUBLE PRECISION, itime DOUBLE PRECISION, dtime DOUBLE PRECISION, alpha1 DOUBLE PRECISION, alpha2 DOUBLE PRECISION, alpha3 DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ResultSelectionQuantity;";
            command.ExecuteNonQuery();

            // msm_ResultSelectionQuantity links two TEXT ids with a featuretypeno INT; duplicates
            // of the same pair are allowed under different muid values.
            command.CommandText = "CREATE TABLE msm_ResultSelectionQuantity (muid TEXT, altid INT, active INT, resultselectionid TEXT, quantityid TEXT, featuretypeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_RS;";
            command.ExecuteNonQuery();

            // msm_RS stores begintime and endtime as TIMESTAMP and savehr, savemin and savesec as
            // three separate INT columns.
            command.CommandText = "CREATE TABLE msm_RS (muid TEXT, altid INT, active INT, selectionid TEXT, applyno INT, applyquantityno INT, simperiodno INT, begintime TIMESTAMP, endtime TIMESTAMP, savehr INT, savemin INT, savesec INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSJobStart;";
            command.ExecuteNonQuery();

            // msm_LTSJobStart and msm_LTSRunS share conditionno, locationno and locationid. The
            // first ends with startvalue and starttime, the second with stopvalue and stoptime.
            command.CommandText = "CREATE TABLE msm_LTSJobStart (muid TEXT, altid INT, active INT, conditionno INT, locationno INT, locationid TEXT, startvalue DOUBLE PRECISION, starttime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSJobStop;";
            command.ExecuteNonQuery();

            // msm_LTSJobStop has only stopvalue and stoptime, both DOUBLE PRECISION, with no
            // location columns.
            command.CommandText = "CREATE TABLE msm_LTSJobStop (muid TEXT, altid INT, active INT, stopvalue DOUBLE PRECISION, stoptime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSRunS;";
            command.ExecuteNonQuery();

            command.CommandText = "CREATE TABLE msm_LTSRunS (muid TEXT, altid INT, active INT, conditionno INT, locationno INT, locationid TEXT, stopvalue DOUBLE PRECISION, stoptime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSRunM;";
            command.ExecuteNonQuery();

            // msm_LTSRunM holds five TEXT columns, condition1 to condition5, so a sixth would need
            // a schema change in all three places.
            command.CommandText = "CREATE TABLE msm_LTSRunM (muid TEXT, altid INT, active INT, condition1 TEXT, condition2 TEXT, condition3 TEXT, condition4 TEXT, condition5 TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSInit;";
            command.ExecuteNonQuery();

            // msm_LTSInit mixes initfrom and initto as DOUBLE PRECISION with initdate as TIMESTAMP
            // and hotstartfilename as TEXT.
            command.CommandText = "CREATE TABLE msm_LTSInit (muid TEXT, altid INT, active INT, initfrom DOUBLE PRECISION, initto DOUBLE PRECISION, hotstartfilename TEXT, initdate TIMESTAMP, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSInito;";
            command.ExecuteNonQuery();

            // msm_LTSInito has a single column, initcondno INT, after the shared three.
            command.CommandText = "CREATE TABLE msm_LTSInito (muid TEXT, altid INT, active INT, initcondno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSResult;";
            command.ExecuteNonQuery();

            // msm_LTSResult has five INT columns and no other type.
            command.CommandText = "CREATE TABLE msm_LTSResult (muid TEXT, altid INT, active INT, dth INT, dtqv INT, dtqtn INT, emissionsno INT, statfrequencyno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LTSResultLocal;";
            command.ExecuteNonQuery();

            // msm_LTSResultLocal keeps statlocation as TEXT next to five INT columns, matching its
            // Tables entry.
            command.CommandText = "CREATE TABLE msm_LTSResultLocal (muid TEXT, altid INT, active INT, resultno INT, elementtypeno INT, statlocationno INT, statlocation TEXT, saveno INT, eventlimit INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ADComponentIni;";
            command.ExecuteNonQuery();

            // msm_ADComponentIni refers to a component and a node by TEXT ids and to a list file
            // by name. Only initcondlocalvalue is DOUBLE PRECISION.
            command.CommandText = "CREATE TABLE msm_ADComponentIni (muid TEXT, altid INT, active INT, componentid TEXT, connectiontypeno INT, nodeid TEXT, nodelistfile TEXT, initcondlocalvalue DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ADDispersion;";
            command.ExecuteNonQuery();

            // msm_ADDispersion and msm_ADDispersionLocal, created next, share dispfactor,
            // exponent, mindispcoef and maxdispcoef as DOUBLE PRECISION. The local table adds
            // connectiontypeno, linkid and linklistfile in front of them.
            command.CommandText = "CREATE TABLE msm_ADDispersion (muid TEXT, altid INT, active INT, dispfactor DOUBLE PRECISION, exponent DOUBLE PRECISION, mindispcoef DOUBLE PRECISION, maxdispcoef DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ADDispersionLocal;";
            command.ExecuteNonQuery();

            command.CommandText = "CREATE TABLE msm_ADDispersionLocal (muid TEXT, altid INT, active INT, connectiontypeno INT, linkid TEXT, linklistfile TEXT, dispfactor DOUBLE PRECISION, exponent DOUBLE PRECISION, mindispcoef DOUBLE PRECISION, maxdispcoef DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_Status;";
            command.ExecuteNonQuery();

            // m_Status names another table, field and row by text (tablename, fieldname,
            // itemmuid). Nothing in the schema checks that those names or rows exist, so they can
            // outlive a dropped or recreated table.
            command.CommandText = "CREATE TABLE m_Status (muid TEXT, altid INT, active INT, tablename TEXT, fieldname TEXT, itemmuid TEXT, statustext TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_Media;";
            command.ExecuteNonQuery();

            // m_Media also points at rows through tablename and itemmuid TEXT, and adds filepath
            // TEXT and format INT.
            command.CommandText = "CREATE TABLE m_Media (muid TEXT, altid INT, active INT, tablename TEXT, itemmuid TEXT, filepath TEXT, format INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_Selection;";
            command.ExecuteNonQuery();

            // m_Selection groups rows of other tables under selectionid using tablename and
            // itemmuid. The same item can be listed in several selections because only (muid,
            // altid) is unique.
            command.CommandText = "CREATE TABLE m_Selection (muid TEXT, altid INT, active INT, selectionid TEXT, tablename TEXT, itemmuid TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_ScenarioManagementAlternative;";
            command.ExecuteNonQuery();

            // m_ScenarioManagementAlternative declares parent as INT, while
            // m_ScenarioManagementScenario, created below, declares its parent as TEXT. Joins
            // between them must account for the differing types.
            command.CommandText = "CREATE TABLE m_ScenarioManagementAlternative (muid TEXT, altid INT, active INT, groupname TEXT, parent INT, comment TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_Bookmark;";
            command.ExecuteNonQuery();

            // m_Bookmark stores two corners as four DOUBLE PRECISION values next to modeltypeno
            // INT; the schema does not order the corners.
            command.CommandText = "CREATE TABLE m_Bookmark (muid TEXT, altid INT, active INT, modeltypeno INT, bottomleftxcoor DOUBLE PRECISION, bottomleftycoor DOUBLE PRECISION, toprightxcoor DOUBLE PRECISION, toprightycoor DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_ScenarioManagementScenario;";
            command.ExecuteNonQuery();

            // m_ScenarioManagementScenario keeps alternatives in a single TEXT column, so any list
            // of alternatives is packed into one value by the caller.
            command.CommandText = "CREATE TABLE m_ScenarioManagementScenario (muid TEXT, altid INT, active INT, name TEXT, parent TEXT, alternatives TEXT, comment TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_RRProject;";
            command.ExecuteNonQuery();

            // msm_RRProject stores computationbegin and computationend as TIMESTAMP and most step
            // settings as INT. rdiidtsrchour is DOUBLE PRECISION.
            command.CommandText = "CREATE TABLE msm_RRProject (muid TEXT, altid INT, active INT, scenarioid TEXT, description TEXT, activeproject INT, srqcomputationno INT, adprunofffileno INT, adpfilename TEXT, rdihotstartno INT, rdihotstartfilename TEXT, computationbegin TIMESTAMP, computationend TIMESTAMP, tadt INT, kwdt INT, uhmdt INT, rdiidtfrcsec INT, rdiidtsrchour DOUBLE PRECISION, dtwetperiodsec INT, dtdryperiodsec INT, rroutputno INT, rrfolderpath TEXT, rrname TEXT, dtfixedsec INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_HDProject;";
            command.ExecuteNonQuery();

            // msm_HDProject has 39 columns after active. Its four TIMESTAMP columns are
            // computationbegin, computationend, hdhotstartdatetime and adhotstartdatetime.
            // dtincreasefactor is its only DOUBLE PRECISION column.
            command.CommandText = "CREATE TABLE msm_HDProject (muid TEXT, altid INT, active INT, scenarioid TEXT, description TEXT, activeproject INT, crffileno INT, crffilename TEXT, rtccomputationno INT, ltsno INT, generatejoblistno INT, mjlfilename TEXT, adcomputationno INT, wqcomputationno INT, stcomputationno INT, gradedsedimentno INT, elcomputationno INT, elintegrationno INT, computationbegin TIMESTAMP, computationend TIMESTAMP, timesteptype INT, dtfixedsec INT, dtminsec INT, dtmaxsec INT, dtincreasefactor DOUBLE PRECISION, adpnetworkfileno INT, adpfilename TEXT, hdhotstartno INT, hdhotstartfilename TEXT, hdhotstartdatetime TIMESTAMP, adhotstartno INT, adhotstartfilename TEXT, adhotstartdatetime TIMESTAMP, summaryid TEXT, hdoutputno INT, hdfolderpath TEXT, hdname TEXT, useroutputno INT, useroutputselectionid TEXT, dtsavehour INT, dtsavemin INT, dtsavesec INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LIDusage;";
            command.ExecuteNonQuery();

            // msm_LIDusage references a catchment and a control by TEXT ids (catchmentid, lidid),
            // with no constraint tying them to msm_Catchment or msm_LIDcontrol.
            command.CommandText = "CREATE TABLE msm_LIDusage (muid TEXT, altid INT, active INT, catchmentid TEXT, lidid TEXT, includeno INT, replicatenumber INT, initsatsurface DOUBLE PRECISION, initsatsoil DOUBLE PRECISION, initsatstorage DOUBLE PRECISION, width DOUBLE PRECISION, collectingno INT, unitarea DOUBLE PRECISION, unitareapercent DOUBLE PRECISION, collectingarea DOUBLE PRECISION, collectingareapercent DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_LIDcontrol;";
            command.ExecuteNonQuery();

            // msm_LIDcontrol has 34 columns after active. lidtypeno, sflowcalculationno and
            // draincapacitytypeno are INT and the rest are DOUBLE PRECISION.
            command.CommandText = "CREATE TABLE msm_LIDcontrol (muid TEXT, altid INT, active INT, lidtypeno INT, storht DOUBLE PRECISION, vegfrac DOUBLE PRECISION, xslope DOUBLE PRECISION, rough DOUBLE PRECISION, slope DOUBLE PRECISION, sthick DOUBLE PRECISION, por DOUBLE PRECISION, fc DOUBLE PRECISION, wp DOUBLE PRECISION, sflowcalculationno INT, leakagecapacity DOUBLE PRECISION, infiltrationcapacity DOUBLE PRECISION, ksat DOUBLE PRECISION, kcoeff DOUBLE PRECISION, suct DOUBLE PRECISION, pthick DOUBLE PRECISION, pvporosity DOUBLE PRECISION, fracimp DOUBLE PRECISION, perm DOUBLE PRECISION, pvclog DOUBLE PRECISION, height DOUBLE PRECISION, svporosity DOUBLE PRECISION, filt DOUBLE PRECISION, svclog DOUBLE PRECISION, hoffset DOUBLE PRECISION, expon DOUBLE PRECISION, delay DOUBLE PRECISION, draincapacitytypeno INT, draincapacityarea DOUBLE PRECISION, draincapacityflow DOUBLE PRECISION, dmthick DOUBLE PRECISION, dmvporosity DOUBLE PRECISION, dmrough DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_Station;";
            command.ExecuteNonQuery();

            // m_Station declares chainage as INT, as its Tables entry also does. Values written
            // here are stored as whole numbers, while ms_TopoD and msm_RTCSensor keep their
            // chainage columns as DOUBLE PRECISION.
            command.CommandText = "CREATE TABLE m_Station (muid TEXT, altid INT, active INT, locationtype INT, locationid TEXT, chainage INT, bottomlevel DOUBLE PRECISION, datasource TEXT, assetname TEXT, submodelno INT, description TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_StationCon;";
            command.ExecuteNonQuery();

            // m_StationCon pairs stationid with locationid, both TEXT, and m_Measurement below
            // refers to stations through measurementstationid TEXT.
            command.CommandText = "CREATE TABLE m_StationCon (muid TEXT, altid INT, active INT, stationid TEXT, locationid TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_Measurement;";
            command.ExecuteNonQuery();

            command.CommandText = "CREATE TABLE m_Measurement (muid TEXT, altid INT, active INT, measurementstationid TEXT, tsfilename TEXT, tsitemname TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ECOLABTemplate;";
            command.ExecuteNonQuery();

            // msm_ECOLABTemplate keeps connectiontypeno INT with listid, nodeid and linkid TEXT.
            // The schema does not require any particular one of them to be set.
            command.CommandText = "CREATE TABLE msm_ECOLABTemplate (muid TEXT, altid INT, active INT, applyno INT, templatefilename TEXT, typeno INT, connectiontypeno INT, listid TEXT, nodeid TEXT, linkid TEXT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ECOLABComponent;";
            command.ExecuteNonQuery();

            // msm_ECOLABComponent, msm_ECOLABForcing and msm_ECOLABCoeff each carry an id INT
            // column in addition to muid, and each refers back through ecolabtemplateid TEXT.
            // Neither id nor ecolabtemplateid is unique or constrained here.
            command.CommandText = "CREATE TABLE msm_ECOLABComponent (muid TEXT, altid INT, active INT, ecolabtemplateid TEXT, statevariableid TEXT, id INT, adcomponentid TEXT, conversionfactor DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ECOLABForcing;";
            command.ExecuteNonQuery();

            // msm_ECOLABForcing stores both a constant value and time-series references, as
            // tsfilename TEXT, tsitemno INT and tsitemid TEXT, in one row.
            command.CommandText = "CREATE TABLE msm_ECOLABForcing (muid TEXT, altid INT, active INT, ecolabtemplateid TEXT, forcingid TEXT, id INT, tstypeno INT, value DOUBLE PRECISION, tsfilename TEXT, tsitemno INT, tsitemid TEXT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_ECOLABCoeff;";
            command.ExecuteNonQuery();

            command.CommandText = "CREATE TABLE msm_ECOLABCoeff (muid TEXT, altid INT, active INT, ecolabtemplateid TEXT, id INT, coeffid TEXT, value DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists m_StatusCode;";
            command.ExecuteNonQuery();

            // m_StatusCode holds two INT codes and a TEXT name; duplicate code pairs are not
            // rejected because only (muid, altid) is unique.
            command.CommandText = "CREATE TABLE m_StatusCode (muid TEXT, altid INT, active INT, statuscodetypeno INT, statuscodeno INT, statuscodename TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_2DOverland;";
            command.ExecuteNonQuery();

            // msm_2DOverland has 47 columns after active. grounditemunit and manningunit are INT,
            // while wlitemunit is TEXT. llx, lly, urx and ury are four DOUBLE PRECISION values.
            command.CommandText = "CREATE TABLE msm_2DOverland (muid TEXT, altid INT, active INT, model2dselection INT, cellratio INT, fillmissingvalue INT, maxsearchradius DOUBLE PRECISION, model2darea DOUBLE PRECISION, modelarealayername TEXT, llx DOUBLE PRECISION, lly DOUBLE PRECISION, urx DOUBLE PRECISION, ury DOUBLE PRECISION, landvalue INT, hdemspecifiedvalue DOUBLE PRECISION, dryingdepth DOUBLE PRECISION, floodingdepth DOUBLE PRECISION, bedresistance INT, constantmanning DOUBLE PRECISION, eddyviscosity INT, eddyvalue DOUBLE PRECISION, eddyformulation INT, raininclude INT, timeseriesfile TEXT, defaultcouplingarea DOUBLE PRECISION, squareareacell DOUBLE PRECISION, all2dradius DOUBLE PRECISION, autoaligncells INT, demrastername TEXT, grounditemname TEXT, bedresistancerastername TEXT, manningnoitemname TEXT, modelcellsize DOUBLE PRECISION, selectraster TEXT, specifiedvalue DOUBLE PRECISION, grounditemunit INT, manningunit INT, brapplyno INT, brspatiallytypeno INT, broutside DOUBLE PRECISION, wlconstant DOUBLE PRECISION, wlapplyno INT, wlspatiallytypeno INT, wloutside DOUBLE PRECISION, wllayername TEXT, wlitemname TEXT, wlitemunit TEXT, wlconstantspatiallyno INT, boundarywidth DOUBLE PRECISION, boundaryindentation DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_2DInitialCondition;";
            command.ExecuteNonQuery();

            // ms_2DInitialCondition and ms_2DBedResistance, created next, both carry a priority
            // INT column. The schema does not make it unique, so equal priorities are accepted.
            command.CommandText = "CREATE TABLE ms_2DInitialCondition (muid TEXT, altid INT, active INT, initialwaterlevel DOUBLE PRECISION, priority INT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_2DBedResistance;";
            command.ExecuteNonQuery();

            command.CommandText = "CREATE TABLE ms_2DBedResistance (muid TEXT, altid INT, active INT, manning DOUBLE PRECISION, priority INT, description TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists ms_2DBoundary;";
            command.ExecuteNonQuery();

            // ms_2DBoundary stores two coordinate sets: bcstartx, bcstarty, bcendx, bcendy, and
            // then the same four names with an _c suffix. All are DOUBLE PRECISION and nothing
            // keeps the two sets equal.
            command.CommandText = "CREATE TABLE ms_2DBoundary (muid TEXT, altid INT, active INT, applyboundaryno INT, typeno INT, bcstartx DOUBLE PRECISION, bcstarty DOUBLE PRECISION, bcendx DOUBLE PRECISION, bcendy DOUBLE PRECISION, variationno INT, constantvalue DOUBLE PRECISION, bridgetypeno INT, tsconnection TEXT, timeseriesname TEXT, datatypename TEXT, bcstartx_c DOUBLE PRECISION, bcstarty_c DOUBLE PRECISION, bcendx_c DOUBLE PRECISION, bcendy_c DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_SWQPollutant;";
            command.ExecuteNonQuery();

            // msm_SWQPollutant includes a column named k, along with catchmentid and componentid
            // TEXT and three TEXT dataset ids.
            command.CommandText = "CREATE TABLE msm_SWQPollutant (muid TEXT, altid INT, active INT, methodno INT, catchmentid TEXT, componentid TEXT, srcconc DOUBLE PRECISION, frcconc DOUBLE PRECISION, totconc DOUBLE PRECISION, srcdatasetid TEXT, frcdatasetid TEXT, totdatasetid TEXT, k DOUBLE PRECISION, adwpini DOUBLE PRECISION, adwpmin DOUBLE PRECISION, exponent DOUBLE PRECISION, eventthreshold DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            command.CommandText = "drop table if exists msm_HtmlSummary;";
            command.ExecuteNonQuery();

            // msm_HtmlSummary is the last table created. Once this statement succeeds, all 78
            // tables exist again and are empty.
            command.CommandText = "CREATE TABLE msm_HtmlSummary (muid TEXT, altid INT, active INT, summarynodeno INT, summaryweirno INT, summarypumpno INT, summarylinkno INT, summarylinklevelno INT, summarylinkdischargeno INT, summarylinkvelocityno INT, summarylinkinputno INT, nodeselectionno INT, nodeselectionname TEXT, linkselectionno INT, linkselectionname TEXT, PRIMARY KEY (muid, altid))";
            command.ExecuteNonQuery();

            // Releases the command after the final statement. The connection itself stays open and
            // remains owned by the caller.
            command.Dispose();
        }

        /// <summary>
        /// Creates one table by name without dropping it first, so it is meant for a database where
        /// that table does not exist yet. If the table already exists, the database rejects the
        /// CREATE and the error from ExecuteNonQuery reaches the caller. Names match exactly and
        /// case-sensitively. A name with no case, including null, runs no statement and raises no
        /// error, so a misspelt name does nothing. The connection must be open, and Tables is not
        /// consulted.
        /// </summary>
        public static void CreateTable(IDbConnection connection, string tableName)
        {
            // A fresh command is made on each call, even for a name that then matches no case.
            var command = connection.CreateCommand();
            // The string switch has no default branch, and every case ends in break after a single
            // ExecuteNonQuery. For an unknown name, control goes straight to the Dispose call
            // below.
            switch (tableName)
            {
                // Each case repeats the CREATE statement CreateTables runs for the same table.
                // Changing a table's columns means editing that text in both methods and the
                // table's Tables entry.
                case "m_Configuration":
                    command.CommandText = "CREATE TABLE m_Configuration (muid TEXT, altid INT, active INT, section TEXT, comment TEXT, valueint INT, valuedouble DOUBLE PRECISION, valuetext TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // Cases follow the CreateTables order only for ease of finding them. Since no
                // table declares a foreign key, callers may create several tables in any order
                // they choose.
                case "msm_BBoundary":
                    command.CommandText = "CREATE TABLE msm_BBoundary (muid TEXT, altid INT, active INT, typeno INT, groupno INT, gridtypeno INT, applyboundaryno INT, connectiontypeno INT, listname TEXT, loadcategoryno INT, sourcelocationno INT, sourcexcoor DOUBLE PRECISION, sourceycoor DOUBLE PRECISION, catchid TEXT, nodeid TEXT, linkid TEXT, distance DOUBLE PRECISION, distributeno INT, kmix DOUBLE PRECISION, catchloadno INT, openboundaryno INT, loadtypeno INT, description TEXT, variationno INT, constantvalue DOUBLE PRECISION, cyclicvalue DOUBLE PRECISION, dpprofileid TEXT, tsconnection TEXT, datatypename TEXT, timeseriesname TEXT, validityintervalno INT, validitybegin TIMESTAMP, validityend TIMESTAMP, startupno INT, startupvalue DOUBLE PRECISION, startuptime DOUBLE PRECISION, fraction DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_WQBoundaryProperties":
                    command.CommandText = "CREATE TABLE msm_WQBoundaryProperties (muid TEXT, altid INT, active INT, boundaryid TEXT, wqboundarytypeno INT, description TEXT, variationno INT, constantvalue DOUBLE PRECISION, cyclicvalue DOUBLE PRECISION, dpprofileid TEXT, trapcomponentid TEXT, trapfractionid TEXT, tsconnection TEXT, datatypename TEXT, timeseriesname TEXT, startupno INT, startupvalue DOUBLE PRECISION, startuptime DOUBLE PRECISION, fraction DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ADComponent":
                    command.CommandText = "CREATE TABLE msm_ADComponent (muid TEXT, altid INT, active INT, decayconst DOUBLE PRECISION, typeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LoadPoint":
                    command.CommandText = "CREATE TABLE msm_LoadPoint (muid TEXT, altid INT, active INT, loadcategoryno INT, loadflow DOUBLE PRECISION, loadunits DOUBLE PRECISION, loadconnectiontypeno INT, nodeid TEXT, linkid TEXT, startchainage DOUBLE PRECISION, endchainage DOUBLE PRECISION, description TEXT, datasource TEXT, assetname TEXT, loadowner TEXT, loadlocation TEXT, date TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LoadPointConnection":
                    command.CommandText = "CREATE TABLE msm_LoadPointConnection (muid TEXT, altid INT, active INT, loadpointid TEXT, locationid TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_DPProfile":
                    command.CommandText = "CREATE TABLE ms_DPProfile (muid TEXT, altid INT, active INT, interpolationno INT, datarelationno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_DPProfileD":
                    command.CommandText = "CREATE TABLE ms_DPProfileD (muid TEXT, altid INT, active INT, profileid TEXT, sqn INT, patternid TEXT, scheduleid TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_DPPattern":
                    command.CommandText = "CREATE TABLE ms_DPPattern (muid TEXT, altid INT, active INT, deltat INT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_DPPatternD":
                    command.CommandText = "CREATE TABLE ms_DPPatternD (muid TEXT, altid INT, active INT, patternid TEXT, sqn INT, time TIME, dpvalue DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // The ms_DPSchedule case carries the same 53 columns after active as the bulk
                // statement, from daysno to month12.
                case "ms_DPSchedule":
                    command.CommandText = "CREATE TABLE ms_DPSchedule (muid TEXT, altid INT, active INT, daysno INT, datesno INT, monthsno INT, weekday1 INT, weekday2 INT, weekday3 INT, weekday4 INT, weekday5 INT, weekday6 INT, weekday7 INT, monthday1 INT, monthday2 INT, monthday3 INT, monthday4 INT, monthday5 INT, monthday6 INT, monthday7 INT, monthday8 INT, monthday9 INT, monthday10 INT, monthday11 INT, monthday12 INT, monthday13 INT, monthday14 INT, monthday15 INT, monthday16 INT, monthday17 INT, monthday18 INT, monthday19 INT, monthday20 INT, monthday21 INT, monthday22 INT, monthday23 INT, monthday24 INT, monthday25 INT, monthday26 INT, monthday27 INT, monthday28 INT, monthday29 INT, monthday30 INT, monthday31 INT, month1 INT, month2 INT, month3 INT, month4 INT, month5 INT, month6 INT, month7 INT, month8 INT, month9 INT, month10 INT, month11 INT, month12 INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_DPSpecDay":
                    command.CommandText = "CREATE TABLE ms_DPSpecDay (muid TEXT, altid INT, active INT, typeno INT, dpweekdayno INT, dpdate TIMESTAMP, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_CRS":
                    command.CommandText = "CREATE TABLE ms_CRS (muid TEXT, altid INT, active INT, typeno INT, allowrecalculation INT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_CRSD":
                    command.CommandText = "CREATE TABLE ms_CRSD (muid TEXT, altid INT, active INT, crsid TEXT, sqn INT, hx DOUBLE PRECISION, wz DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_ProcessedCRSD":
                    command.CommandText = "CREATE TABLE ms_ProcessedCRSD (muid TEXT, altid INT, active INT, crsid TEXT, sqn INT, level DOUBLE PRECISION, flowarea DOUBLE PRECISION, radii DOUBLE PRECISION, storagewidth DOUBLE PRECISION, additionalsurfacearea DOUBLE PRECISION, resistancefactor DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_Link":
                    command.CommandText = "CREATE TABLE msm_Link (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, maxdx DOUBLE PRECISION, typeno INT, description TEXT, length DOUBLE PRECISION, uplevel DOUBLE PRECISION, dwlevel DOUBLE PRECISION, width DOUBLE PRECISION, height DOUBLE PRECISION, diameter DOUBLE PRECISION, crsid TEXT, topographyid TEXT, materialid TEXT, frictypeno INT, fricno INT, manning DOUBLE PRECISION, rough DOUBLE PRECISION, hwcoef DOUBLE PRECISION, pmapprno INT, nonreturnno INT, slot DOUBLE PRECISION, slotno INT, grid INT, gridno INT, manbott DOUBLE PRECISION, mantop DOUBLE PRECISION, manexp DOUBLE PRECISION, regulationtypeno INT, functionid TEXT, controlnodeaid TEXT, controlnodebid TEXT, flowregno INT, datasource TEXT, assetname TEXT, element_s INT, nettypeno INT, enabled INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_Material":
                    command.CommandText = "CREATE TABLE ms_Material (muid TEXT, altid INT, active INT, manning DOUBLE PRECISION, eqrough DOUBLE PRECISION, hwcoef DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // For a table with no columns of its own the statement still declares active and
                // the composite key. An empty Tables list therefore does not mean an empty table
                // definition.
                case "ms_Topo":
                    command.CommandText = "CREATE TABLE ms_Topo (muid TEXT, altid INT, active INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_TopoD":
                    command.CommandText = "CREATE TABLE ms_TopoD (muid TEXT, altid INT, active INT, topoid TEXT, sqn INT, crsid TEXT, chainage DOUBLE PRECISION, bottomlevel DOUBLE PRECISION, varmanno INT, manningtop DOUBLE PRECISION, manningbottom DOUBLE PRECISION, manningexp DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_Node":
                    command.CommandText = "CREATE TABLE msm_Node (muid TEXT, altid INT, active INT, typeno INT, invertlevel DOUBLE PRECISION, groundlevel DOUBLE PRECISION, diameter DOUBLE PRECISION, criticallevel DOUBLE PRECISION, lossparid TEXT, geometryid TEXT, lossparno INT, losstypeno INT, losscoeffkm DOUBLE PRECISION, losscoeffcontraction DOUBLE PRECISION, losscoefftotal DOUBLE PRECISION, effareano INT, pmtypeno INT, pmlevel DOUBLE PRECISION, covertypeno INT, bufferpressure DOUBLE PRECISION, spillcoef DOUBLE PRECISION, qhtypeno INT, outletqhid TEXT, inletcontrolno INT, maxinlet DOUBLE PRECISION, coupling_2d INT, maxflow_2d DOUBLE PRECISION, couplingmethod_2d INT, orificecoef_2d DOUBLE PRECISION, qdh_2d DOUBLE PRECISION, inletarea_2d DOUBLE PRECISION, crestwidth_2d DOUBLE PRECISION, scalefactor_2d DOUBLE PRECISION, exponent_2d DOUBLE PRECISION, infiltrationno INT, initialwl DOUBLE PRECISION, infconstvalue DOUBLE PRECISION, kfsside DOUBLE PRECISION, porosityfill DOUBLE PRECISION, kfsbottomno INT, kfsbottom DOUBLE PRECISION, datasource TEXT, assetname TEXT, submodelno INT, description TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_Weir":
                    command.CommandText = "CREATE TABLE msm_Weir (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, description TEXT, coeff DOUBLE PRECISION, crestlevel DOUBLE PRECISION, crestwidth DOUBLE PRECISION, typeno INT, flapno INT, angleno INT, shape_length DOUBLE PRECISION, qhid TEXT, weircrestid TEXT, controltypeno INT, maxcrestlevel DOUBLE PRECISION, mincrestlevel DOUBLE PRECISION, maxcrestlevelincreasespeed DOUBLE PRECISION, maxcrestleveldecreasespeed DOUBLE PRECISION, coupled2d INT, datasource TEXT, assetname TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_Valve":
                    command.CommandText = "CREATE TABLE msm_Valve (muid TEXT, altid INT, active INT, description TEXT, invertlevel DOUBLE PRECISION, diameter DOUBLE PRECISION, controltypeno INT, area DOUBLE PRECISION, opening DOUBLE PRECISION, _fromnodeid TEXT, _tonodeid TEXT, flapno INT, ratingcurveid TEXT, maxvalveopening DOUBLE PRECISION, minvalveopening DOUBLE PRECISION, maxvalvespeed DOUBLE PRECISION, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_Orifice":
                    command.CommandText = "CREATE TABLE msm_Orifice (muid TEXT, altid INT, active INT, description TEXT, flapno INT, invertlevel DOUBLE PRECISION, diameter DOUBLE PRECISION, width DOUBLE PRECISION, height DOUBLE PRECISION, typeno INT, crsid TEXT, controltypeno INT, dischargecoeff DOUBLE PRECISION, _fromnodeid TEXT, _tonodeid TEXT, maxgatelevel DOUBLE PRECISION, mingatelevel DOUBLE PRECISION, maxgatelevelincreasespeed DOUBLE PRECISION, maxgateleveldecreasespeed DOUBLE PRECISION, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // msm_OnGrade gets only the shared three columns, like ms_Topo and msm_Option.
                case "msm_OnGrade":
                    command.CommandText = "CREATE TABLE msm_OnGrade (muid TEXT, altid INT, active INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_OnGradeD":
                    command.CommandText = "CREATE TABLE msm_OnGradeD (muid TEXT, altid INT, active INT, captureid TEXT, sqn INT, slope DOUBLE PRECISION, qqrelationid TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_CurbInlet":
                    command.CommandText = "CREATE TABLE msm_CurbInlet (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, typeno INT, freeboard DOUBLE PRECISION, invertlevel DOUBLE PRECISION, invertlevel_c DOUBLE PRECISION, captureid TEXT, dqrelationid TEXT, noofcurbinlets INT, slopeno INT, slope DOUBLE PRECISION, blockageno INT, blockage DOUBLE PRECISION, oriwidth DOUBLE PRECISION, oriheight DOUBLE PRECISION, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_Pump":
                    command.CommandText = "CREATE TABLE msm_Pump (muid TEXT, altid INT, active INT, _fromnodeid TEXT, _tonodeid TEXT, qmaxsetid TEXT, qminsetid TEXT, wetwellsetpoint DOUBLE PRECISION, regno INT, speedno INT, controltypeno INT, captypeno INT, dutypoint DOUBLE PRECISION, startlevel DOUBLE PRECISION, stoplevel DOUBLE PRECISION, offset1 DOUBLE PRECISION, offset2 DOUBLE PRECISION, acctime DOUBLE PRECISION, dectime DOUBLE PRECISION, maxstartlevel DOUBLE PRECISION, minstoplevel DOUBLE PRECISION, mintimeon DOUBLE PRECISION, mintimeoff DOUBLE PRECISION, coupled2d INT, nettypeno INT, element_s INT, assetname TEXT, datasource TEXT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LossPar":
                    command.CommandText = "CREATE TABLE msm_LossPar (muid TEXT, altid INT, active INT, outletshapeno INT, coeffno INT, coeff DOUBLE PRECISION, effareano INT, limitno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // The msm_Catchment case holds the longest statement in the switch. A column added
                // to only one of the two copies would make the table's shape depend on which
                // method created it.
                case "msm_Catchment":
                    command.CommandText = "CREATE TABLE msm_Catchment (muid TEXT, altid INT, active INT, area DOUBLE PRECISION, persons INT, hydrologicalmodelno INT, addflowno INT, addflow DOUBLE PRECISION, rdiino INT, rdiiarea DOUBLE PRECISION, parrdiiid TEXT, modelaimparea DOUBLE PRECISION, modelaparaid TEXT, modelalocalno INT, modelaconctime INT, modelarfactor DOUBLE PRECISION, modelailoss DOUBLE PRECISION, modelacoeffno INT, modelatacoeff DOUBLE PRECISION, modelatacurveid TEXT, modelbparbid TEXT, modelblocalno INT, modelblength DOUBLE PRECISION, modelbslope DOUBLE PRECISION, modelbaisteep DOUBLE PRECISION, modelbaiflat DOUBLE PRECISION, modelbapsmall DOUBLE PRECISION, modelbapmedium DOUBLE PRECISION, modelbaplarge DOUBLE PRECISION, modelbmisteep DOUBLE PRECISION, modelbmiflat DOUBLE PRECISION, modelbmpsmall DOUBLE PRECISION, modelbmpmedium DOUBLE PRECISION, modelbmplarge DOUBLE PRECISION, modelclength DOUBLE PRECISION, modelcslope DOUBLE PRECISION, modelc1effectivearea DOUBLE PRECISION, modelc1parcid TEXT, modelc1localno INT, modelc1timeconst DOUBLE PRECISION, modelc1lagtime DOUBLE PRECISION, modelc1redfactor DOUBLE PRECISION, modelc1iloss DOUBLE PRECISION, modelc2imperviousarea DOUBLE PRECISION, modelc2parcid TEXT, modelc2localno INT, modelc2timeconst DOUBLE PRECISION, modelc2lagtime DOUBLE PRECISION, modelc2redfactor DOUBLE PRECISION, modelc2iloss DOUBLE PRECISION, modeluhmareafactor DOUBLE PRECISION, modeluhmmethodno INT, modeluhmcp DOUBLE PRECISION, modeluhmsuhslope DOUBLE PRECISION, modeluhmlossmodelno INT, modeluhminitloss DOUBLE PRECISION, modeluhmconstloss DOUBLE PRECISION, modeluhmrunoffcoeff DOUBLE PRECISION, modeluhmcurvenum DOUBLE PRECISION, modeluhmamc INT, modeluhminitabstractdepth DOUBLE PRECISION, modeluhmlagtimemethodno INT, modeluhmlagtime DOUBLE PRECISION, modeluhmhydrauliclength DOUBLE PRECISION, modeluhmlagcurvenum INT, modeluhmslope DOUBLE PRECISION, modeluhmsuhct DOUBLE PRECISION, modeluhmsuhl DOUBLE PRECISION, modeluhmsuhlc DOUBLE PRECISION, modeluhmstreamslope DOUBLE PRECISION, modeluhmbasfactor DOUBLE PRECISION, description TEXT, datasource TEXT, assetname TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_CatchCon":
                    command.CommandText = "CREATE TABLE msm_CatchCon (muid TEXT, altid INT, active INT, catchid TEXT, nodeid TEXT, linkid TEXT, rrfraction DOUBLE PRECISION, pefraction DOUBLE PRECISION, startchainage DOUBLE PRECISION, endchainage DOUBLE PRECISION, typeno INT, nettypeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_HParRDII":
                    command.CommandText = "CREATE TABLE msm_HParRDII (muid TEXT, altid INT, active INT, umax DOUBLE PRECISION, lmax DOUBLE PRECISION, cqof DOUBLE PRECISION, gwcarea DOUBLE PRECISION, ck DOUBLE PRECISION, ckif DOUBLE PRECISION, ckbf DOUBLE PRECISION, snowmeltno INT, snowmeltc DOUBLE PRECISION, tof DOUBLE PRECISION, tif DOUBLE PRECISION, tg DOUBLE PRECISION, initu DOUBLE PRECISION, initl DOUBLE PRECISION, initgwl DOUBLE PRECISION, initof DOUBLE PRECISION, initif DOUBLE PRECISION, gwsy DOUBLE PRECISION, gwlmin DOUBLE PRECISION, gwlbf0 DOUBLE PRECISION, gwlfl1 DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_Tab":
                    command.CommandText = "CREATE TABLE ms_Tab (muid TEXT, altid INT, active INT, description TEXT, typeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_TabD":
                    command.CommandText = "CREATE TABLE ms_TabD (muid TEXT, altid INT, active INT, tabid TEXT, sqn INT, value1 DOUBLE PRECISION, value2 DOUBLE PRECISION, value3 DOUBLE PRECISION, datetime TIMESTAMP, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_HParA":
                    command.CommandText = "CREATE TABLE msm_HParA (muid TEXT, altid INT, active INT, redfactor DOUBLE PRECISION, initloss DOUBLE PRECISION, conctime DOUBLE PRECISION, tamethodno INT, tacurveid TEXT, tacoeff DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_HParB":
                    command.CommandText = "CREATE TABLE msm_HParB (muid TEXT, altid INT, active INT, wetsteep DOUBLE PRECISION, wetflat DOUBLE PRECISION, wetsmall DOUBLE PRECISION, wetmedium DOUBLE PRECISION, wetlarge DOUBLE PRECISION, storageflat DOUBLE PRECISION, storagesmall DOUBLE PRECISION, storagemedium DOUBLE PRECISION, storagelarge DOUBLE PRECISION, infmaxsmall DOUBLE PRECISION, infmaxmedium DOUBLE PRECISION, infmaxlarge DOUBLE PRECISION, infminsmall DOUBLE PRECISION, infminmedium DOUBLE PRECISION, infminlarge DOUBLE PRECISION, infexpwetsmall DOUBLE PRECISION, infexpwetmedium DOUBLE PRECISION, infexpwetlarge DOUBLE PRECISION, infexpdrysmall DOUBLE PRECISION, infexpdrymedium DOUBLE PRECISION, infexpdrylarge DOUBLE PRECISION, manningsteep DOUBLE PRECISION, manningflat DOUBLE PRECISION, manningsmall DOUBLE PRECISION, manningmedium DOUBLE PRECISION, manninglarge DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_HParC":
                    command.CommandText = "CREATE TABLE msm_HParC (muid TEXT, altid INT, active INT, maxcap DOUBLE PRECISION, rfactor DOUBLE PRECISION, iloss DOUBLE PRECISION, lagtime DOUBLE PRECISION, infiltrno INT, mincap DOUBLE PRECISION, wetcond DOUBLE PRECISION, drycond DOUBLE PRECISION, ctime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // msm_Option, the third table with no columns of its own, is created with only
                // muid, altid and active.
                case "msm_Option":
                    command.CommandText = "CREATE TABLE msm_Option (muid TEXT, altid INT, active INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_RTCSensor":
                    command.CommandText = "CREATE TABLE msm_RTCSensor (muid TEXT, altid INT, active INT, typeno INT, locationno INT, nodelocationid TEXT, linklocationid TEXT, weirlocationid TEXT, orificelocationid TEXT, valvelocationid TEXT, pumplocationid TEXT, componentid TEXT, ruleid TEXT, tsfilename TEXT, tsitemname TEXT, chainage DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_RTC":
                    command.CommandText = "CREATE TABLE msm_RTC (muid TEXT, altid INT, active INT, pumpid TEXT, structuretypeno INT, weirid TEXT, valveid TEXT, orifricegateid TEXT, orificeweirid TEXT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_RTCRule":
                    command.CommandText = "CREATE TABLE msm_RTCRule (muid TEXT, altid INT, active INT, rtcmuid TEXT, sequenceno INT, description TEXT, condition TEXT, blocktime DOUBLE PRECISION, controltypeno INT, startlevel TEXT, stoplevel TEXT, pid TEXT, pidinput TEXT, pidsetpoint TEXT, weirlevel TEXT, gateposition TEXT, valveopening TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_RTCPID":
                    command.CommandText = "CREATE TABLE msm_RTCPID (muid TEXT, altid INT, active INT, pfactor DOUBLE PRECISION, itime DOUBLE PRECISION, dtime DOUBLE PRECISION, alpha1 DOUBLE PRECISION, alpha2 DOUBLE PRECISION, alpha3 DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ResultSelectionQuantity":
                    command.CommandText = "CREATE TABLE msm_ResultSelectionQuantity (muid TEXT, altid INT, active INT, resultselectionid TEXT, quantityid TEXT, featuretypeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_RS":
                    command.CommandText = "CREATE TABLE msm_RS (muid TEXT, altid INT, active INT, selectionid TEXT, applyno INT, applyquantityno INT, simperiodno INT, begintime TIMESTAMP, endtime TIMESTAMP, savehr INT, savemin INT, savesec INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSJobStart":
                    command.CommandText = "CREATE TABLE msm_LTSJobStart (muid TEXT, altid INT, active INT, conditionno INT, locationno INT, locationid TEXT, startvalue DOUBLE PRECISION, starttime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSJobStop":
                    command.CommandText = "CREATE TABLE msm_LTSJobStop (muid TEXT, altid INT, active INT, stopvalue DOUBLE PRECISION, stoptime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSRunS":
                    command.CommandText = "CREATE TABLE msm_LTSRunS (muid TEXT, altid INT, active INT, conditionno INT, locationno INT, locationid TEXT, stopvalue DOUBLE PRECISION, stoptime DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSRunM":
                    command.CommandText = "CREATE TABLE msm_LTSRunM (muid TEXT, altid INT, active INT, condition1 TEXT, condition2 TEXT, condition3 TEXT, condition4 TEXT, condition5 TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSInit":
                    command.CommandText = "CREATE TABLE msm_LTSInit (muid TEXT, altid INT, active INT, initfrom DOUBLE PRECISION, initto DOUBLE PRECISION, hotstartfilename TEXT, initdate TIMESTAMP, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSInito":
                    command.CommandText = "CREATE TABLE msm_LTSInito (muid TEXT, altid INT, active INT, initcondno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSResult":
                    command.CommandText = "CREATE TABLE msm_LTSResult (muid TEXT, altid INT, active INT, dth INT, dtqv INT, dtqtn INT, emissionsno INT, statfrequencyno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LTSResultLocal":
                    command.CommandText = "CREATE TABLE msm_LTSResultLocal (muid TEXT, altid INT, active INT, resultno INT, elementtypeno INT, statlocationno INT, statlocation TEXT, saveno INT, eventlimit INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ADComponentIni":
                    command.CommandText = "CREATE TABLE msm_ADComponentIni (muid TEXT, altid INT, active INT, componentid TEXT, connectiontypeno INT, nodeid TEXT, nodelistfile TEXT, initcondlocalvalue DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ADDispersion":
                    command.CommandText = "CREATE TABLE msm_ADDispersion (muid TEXT, altid INT, active INT, dispfactor DOUBLE PRECISION, exponent DOUBLE PRECISION, mindispcoef DOUBLE PRECISION, maxdispcoef DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ADDispersionLocal":
                    command.CommandText = "CREATE TABLE msm_ADDispersionLocal (muid TEXT, altid INT, active INT, connectiontypeno INT, linkid TEXT, linklistfile TEXT, dispfactor DOUBLE PRECISION, exponent DOUBLE PRECISION, mindispcoef DOUBLE PRECISION, maxdispcoef DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_Status":
                    command.CommandText = "CREATE TABLE m_Status (muid TEXT, altid INT, active INT, tablename TEXT, fieldname TEXT, itemmuid TEXT, statustext TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_Media":
                    command.CommandText = "CREATE TABLE m_Media (muid TEXT, altid INT, active INT, tablename TEXT, itemmuid TEXT, filepath TEXT, format INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_Selection":
                    command.CommandText = "CREATE TABLE m_Selection (muid TEXT, altid INT, active INT, selectionid TEXT, tablename TEXT, itemmuid TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_ScenarioManagementAlternative":
                    command.CommandText = "CREATE TABLE m_ScenarioManagementAlternative (muid TEXT, altid INT, active INT, groupname TEXT, parent INT, comment TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_Bookmark":
                    command.CommandText = "CREATE TABLE m_Bookmark (muid TEXT, altid INT, active INT, modeltypeno INT, bottomleftxcoor DOUBLE PRECISION, bottomleftycoor DOUBLE PRECISION, toprightxcoor DOUBLE PRECISION, toprightycoor DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_ScenarioManagementScenario":
                    command.CommandText = "CREATE TABLE m_ScenarioManagementScenario (muid TEXT, altid INT, active INT, name TEXT, parent TEXT, alternatives TEXT, comment TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_RRProject":
                    command.CommandText = "CREATE TABLE msm_RRProject (muid TEXT, altid INT, active INT, scenarioid TEXT, description TEXT, activeproject INT, srqcomputationno INT, adprunofffileno INT, adpfilename TEXT, rdihotstartno INT, rdihotstartfilename TEXT, computationbegin TIMESTAMP, computationend TIMESTAMP, tadt INT, kwdt INT, uhmdt INT, rdiidtfrcsec INT, rdiidtsrchour DOUBLE PRECISION, dtwetperiodsec INT, dtdryperiodsec INT, rroutputno INT, rrfolderpath TEXT, rrname TEXT, dtfixedsec INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_HDProject":
                    command.CommandText = "CREATE TABLE msm_HDProject (muid TEXT, altid INT, active INT, scenarioid TEXT, description TEXT, activeproject INT, crffileno INT, crffilename TEXT, rtccomputationno INT, ltsno INT, generatejoblistno INT, mjlfilename TEXT, adcomputationno INT, wqcomputationno INT, stcomputationno INT, gradedsedimentno INT, elcomputationno INT, elintegrationno INT, computationbegin TIMESTAMP, computationend TIMESTAMP, timesteptype INT, dtfixedsec INT, dtminsec INT, dtmaxsec INT, dtincreasefactor DOUBLE PRECISION, adpnetworkfileno INT, adpfilename TEXT, hdhotstartno INT, hdhotstartfilename TEXT, hdhotstartdatetime TIMESTAMP, adhotstartno INT, adhotstartfilename TEXT, adhotstartdatetime TIMESTAMP, summaryid TEXT, hdoutputno INT, hdfolderpath TEXT, hdname TEXT, useroutputno INT, useroutputselectionid TEXT, dtsavehour INT, dtsavemin INT, dtsavesec INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LIDusage":
                    command.CommandText = "CREATE TABLE msm_LIDusage (muid TEXT, altid INT, active INT, catchmentid TEXT, lidid TEXT, includeno INT, replicatenumber INT, initsatsurface DOUBLE PRECISION, initsatsoil DOUBLE PRECISION, initsatstorage DOUBLE PRECISION, width DOUBLE PRECISION, collectingno INT, unitarea DOUBLE PRECISION, unitareapercent DOUBLE PRECISION, collectingarea DOUBLE PRECISION, collectingareapercent DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_LIDcontrol":
                    command.CommandText = "CREATE TABLE msm_LIDcontrol (muid TEXT, altid INT, active INT, lidtypeno INT, storht DOUBLE PRECISION, vegfrac DOUBLE PRECISION, xslope DOUBLE PRECISION, rough DOUBLE PRECISION, slope DOUBLE PRECISION, sthick DOUBLE PRECISION, por DOUBLE PRECISION, fc DOUBLE PRECISION, wp DOUBLE PRECISION, sflowcalculationno INT, leakagecapacity DOUBLE PRECISION, infiltrationcapacity DOUBLE PRECISION, ksat DOUBLE PRECISION, kcoeff DOUBLE PRECISION, suct DOUBLE PRECISION, pthick DOUBLE PRECISION, pvporosity DOUBLE PRECISION, fracimp DOUBLE PRECISION, perm DOUBLE PRECISION, pvclog DOUBLE PRECISION, height DOUBLE PRECISION, svporosity DOUBLE PRECISION, filt DOUBLE PRECISION, svclog DOUBLE PRECISION, hoffset DOUBLE PRECISION, expon DOUBLE PRECISION, delay DOUBLE PRECISION, draincapacitytypeno INT, draincapacityarea DOUBLE PRECISION, draincapacityflow DOUBLE PRECISION, dmthick DOUBLE PRECISION, dmvporosity DOUBLE PRECISION, dmrough DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // The m_Station case also declares chainage as INT, so a table created here has
                // the same shape as one made by CreateTables.
                case "m_Station":
                    command.CommandText = "CREATE TABLE m_Station (muid TEXT, altid INT, active INT, locationtype INT, locationid TEXT, chainage INT, bottomlevel DOUBLE PRECISION, datasource TEXT, assetname TEXT, submodelno INT, description TEXT, element_s INT, nettypeno INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_StationCon":
                    command.CommandText = "CREATE TABLE m_StationCon (muid TEXT, altid INT, active INT, stationid TEXT, locationid TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_Measurement":
                    command.CommandText = "CREATE TABLE m_Measurement (muid TEXT, altid INT, active INT, measurementstationid TEXT, tsfilename TEXT, tsitemname TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ECOLABTemplate":
                    command.CommandText = "CREATE TABLE msm_ECOLABTemplate (muid TEXT, altid INT, active INT, applyno INT, templatefilename TEXT, typeno INT, connectiontypeno INT, listid TEXT, nodeid TEXT, linkid TEXT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ECOLABComponent":
                    command.CommandText = "CREATE TABLE msm_ECOLABComponent (muid TEXT, altid INT, active INT, ecolabtemplateid TEXT, statevariableid TEXT, id INT, adcomponentid TEXT, conversionfactor DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ECOLABForcing":
                    command.CommandText = "CREATE TABLE msm_ECOLABForcing (muid TEXT, altid INT, active INT, ecolabtemplateid TEXT, forcingid TEXT, id INT, tstypeno INT, value DOUBLE PRECISION, tsfilename TEXT, tsitemno INT, tsitemid TEXT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_ECOLABCoeff":
                    command.CommandText = "CREATE TABLE msm_ECOLABCoeff (muid TEXT, altid INT, active INT, ecolabtemplateid TEXT, id INT, coeffid TEXT, value DOUBLE PRECISION, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "m_StatusCode":
                    command.CommandText = "CREATE TABLE m_StatusCode (muid TEXT, altid INT, active INT, statuscodetypeno INT, statuscodeno INT, statuscodename TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_2DOverland":
                    command.CommandText = "CREATE TABLE msm_2DOverland (muid TEXT, altid INT, active INT, model2dselection INT, cellratio INT, fillmissingvalue INT, maxsearchradius DOUBLE PRECISION, model2darea DOUBLE PRECISION, modelarealayername TEXT, llx DOUBLE PRECISION, lly DOUBLE PRECISION, urx DOUBLE PRECISION, ury DOUBLE PRECISION, landvalue INT, hdemspecifiedvalue DOUBLE PRECISION, dryingdepth DOUBLE PRECISION, floodingdepth DOUBLE PRECISION, bedresistance INT, constantmanning DOUBLE PRECISION, eddyviscosity INT, eddyvalue DOUBLE PRECISION, eddyformulation INT, raininclude INT, timeseriesfile TEXT, defaultcouplingarea DOUBLE PRECISION, squareareacell DOUBLE PRECISION, all2dradius DOUBLE PRECISION, autoaligncells INT, demrastername TEXT, grounditemname TEXT, bedresistancerastername TEXT, manningnoitemname TEXT, modelcellsize DOUBLE PRECISION, selectraster TEXT, specifiedvalue DOUBLE PRECISION, grounditemunit INT, manningunit INT, brapplyno INT, brspatiallytypeno INT, broutside DOUBLE PRECISION, wlconstant DOUBLE PRECISION, wlapplyno INT, wlspatiallytypeno INT, wloutside DOUBLE PRECISION, wllayername TEXT, wlitemname TEXT, wlitemunit TEXT, wlconstantspatiallyno INT, boundarywidth DOUBLE PRECISION, boundaryindentation DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_2DInitialCondition":
                    command.CommandText = "CREATE TABLE ms_2DInitialCondition (muid TEXT, altid INT, active INT, initialwaterlevel DOUBLE PRECISION, priority INT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_2DBedResistance":
                    command.CommandText = "CREATE TABLE ms_2DBedResistance (muid TEXT, altid INT, active INT, manning DOUBLE PRECISION, priority INT, description TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "ms_2DBoundary":
                    command.CommandText = "CREATE TABLE ms_2DBoundary (muid TEXT, altid INT, active INT, applyboundaryno INT, typeno INT, bcstartx DOUBLE PRECISION, bcstarty DOUBLE PRECISION, bcendx DOUBLE PRECISION, bcendy DOUBLE PRECISION, variationno INT, constantvalue DOUBLE PRECISION, bridgetypeno INT, tsconnection TEXT, timeseriesname TEXT, datatypename TEXT, bcstartx_c DOUBLE PRECISION, bcstarty_c DOUBLE PRECISION, bcendx_c DOUBLE PRECISION, bcendy_c DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                case "msm_SWQPollutant":
                    command.CommandText = "CREATE TABLE msm_SWQPollutant (muid TEXT, altid INT, active INT, methodno INT, catchmentid TEXT, componentid TEXT, srcconc DOUBLE PRECISION, frcconc DOUBLE PRECISION, totconc DOUBLE PRECISION, srcdatasetid TEXT, frcdatasetid TEXT, totdatasetid TEXT, k DOUBLE PRECISION, adwpini DOUBLE PRECISION, adwpmin DOUBLE PRECISION, exponent DOUBLE PRECISION, eventthreshold DOUBLE PRECISION, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;

                // msm_HtmlSummary is the last case in the switch.
                case "msm_HtmlSummary":
                    command.CommandText = "CREATE TABLE msm_HtmlSummary (muid TEXT, altid INT, active INT, summarynodeno INT, summaryweirno INT, summarypumpno INT, summarylinkno INT, summarylinklevelno INT, summarylinkdischargeno INT, summarylinkvelocityno INT, summarylinkinputno INT, nodeselectionno INT, nodeselectionname TEXT, linkselectionno INT, linkselectionname TEXT, PRIMARY KEY (muid, altid))";
                    command.ExecuteNonQuery();
                    break;
            }
            // Reached both after a matching case and for an unmatched name. The caller keeps
            // ownership of the connection, which this method leaves open.
            command.Dispose();
        }
    }
}
