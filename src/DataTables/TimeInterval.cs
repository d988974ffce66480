/*
 * Stores a start and an end DateTime as settable properties, implementing ITimeInterval.
 */
using System;
using LANNOLOR.Amelia.DataModule.Interface.Services;

namespace LANNOLOR.Amelia.DataModule.Services.DataTables
{
    public class TimeInterval : ITimeInterval
    {
  
        public TimeInterval()
        {
      
        }

        /// <summary>
        /// Both properties stay DateTime.MinValue until assigned, because the empty constructor
        /// sets nothing.
        /// </summary>
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
