// The example shell's command line: starts the shell (which loads the data module) and, given a
// model database, creates it when missing, opens it and lists the active model's tables.
//   Host                                         start and hook the module only
//   Host FILE.sqlite [--srid N]                  a SpatiaLite model database
//   Host --postgis SERVER PORT DB USER PASSWORD [--srid N]
using System;
using System.Linq;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var shell = Shell.Start();
            Console.WriteLine("Module loaded; project root holds {0} node(s): {1}", shell.RootNode.SubNodes.Count,
                string.Join(", ", shell.RootNode.SubNodes.Select(n => n.GetType().Name)));
            if (args.Length == 0)
                return 0;

            var list = args.ToList();
            int srid = -1;
            int at = list.IndexOf("--srid");
            if (at >= 0)
            {
                srid = int.Parse(list[at + 1]);
                list.RemoveRange(at, 2);
            }
            var settings = list[0] == "--postgis"
                ? new ProjectModuleSelectionData { DBType = DBTypes.PostGIS, ServerName = list[1], Port = int.Parse(list[2]), DBName = list[3], UserName = list[4], Password = list[5] }
                : new ProjectModuleSelectionData { DBType = DBTypes.SpatiaLite, DBFilePath = list[0] };

            var dataSource = shell.OpenDatabase(settings, srid);
            Console.WriteLine("Opened {0}; SRID {1}; active model {2}", dataSource.Info, dataSource.SRID, dataSource.ActiveModel);
            foreach (var table in shell.DataTables.ActiveModelTables)
                Console.WriteLine("{0,-32} {1,8}", table.TableName, dataSource.GetNumberOfRows(table.TableName));
            dataSource.CloseDatabase();
            return 0;
        }
    }
}
