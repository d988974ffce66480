// Stand-in for the maker's base library: where the installed program and its bundled files live.
using System;

namespace LANNOLOR.DHIfl
{
    public static class LANNOLORConfigFiles
    {
        /// <summary>
        /// The installation root, under which bundled files such as templates are looked up: the
        /// folder of the running program.
        /// </summary>
        public static string GetInstallationRoot()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
