/*
 * Holds one result record from the recorder (Sbp, Dbp, Hr and a date-time string), each set
 * through a write-only property into its private field.
 */
using System;

namespace LiveCaptureCommons.BeneWare
{
    public class BeneABPResultInfo
    {
        private int sbp;
        private int dbp;
        private int hr;
        private string dateTime;

        public int Sbp { set => sbp = value; }
        public int Dbp { set => dbp = value; }
        public int Hr { set => hr = value; }
        public string DateTime { set => dateTime = value; }
    }
}
