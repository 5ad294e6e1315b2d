using UnityEngine.UI;

namespace WELRINOR
{
    /// <summary>
    /// The log lines of a run's record, one a line.
    /// </summary>
    public class LogsRecordItem : BaseUIItem
    {
        public Text LogText;

        public void C_ShowLogsItem(LogRecordData logRecordData)
        {
            LogText.text = string.Join("\n", logRecordData.Logs);
        }
    }
}
