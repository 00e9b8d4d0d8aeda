using NLog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace WelroLor
{
    public class NLogconfig
    {
        public static Logger log = null;
        public static Boolean _DebugMode = false;
        static NLogconfig()
        {
            log = LogManager.GetCurrentClassLogger();
            _DebugMode = false;
        }

        public static void DebugMethod(String Message)
        {
            // Messages are dropped unless debug mode has been turned on; the static constructor
            // starts with it off.
            if (_DebugMode)
            {
                log.Debug(Message);
            }
            
        }

        public static String GetErrorline(Exception ex)
        {
            int y;
            for (y = 0; y != ex.StackTrace.Length; y = y + 1)
            {
                // Stops at the first carriage return, so the result is only the first frame line;
                // with no '\r', y equals the length and the whole trace is kept.
                if (ex.StackTrace[y].CompareTo('\r') == 0)
                {
                    break;
                }
            }
            return ex.StackTrace.Substring(0, y);
        }

    }
}
