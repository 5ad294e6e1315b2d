/*
 * Holds the stored run records. They are loaded from SaveLogs, or the list is empty when no file
 * exists. DeleteLogsData removes only the file.
 */
using System.Collections.Generic;

namespace WELRINOR
{
    public class LogsData
    {
        public List<LogRecordData> List_LogRecordData = new List<LogRecordData>();

        public void IniLogsData()
        {
            List_LogRecordData = Tools.LoadPersistentData<List<LogRecordData>>("SaveLogs");
        }

        public void DeleteLogsData()
        {
            Tools.DestroyPersistentData("SaveLogs");
        }
    }
}
