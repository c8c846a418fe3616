/*
 * Holds the values read from an ini's [Program] section for display.
 */
using System.Collections.Generic;

namespace ProgramInfo.Entity
{
    /// <summary>
    /// 程序详情（[Program]）
    /// </summary>
    public class DetailInfo
    {
        public string ProgarmName { get; set; }
        public string ProgarmVerStr { get; set; }
        public string ProgarmTypeStr { get; set; }
        public string ProgarmTypeName { get; set; }
        public string ProgarmDescribe { get; set; }
        public string ProgarmTime { get; set; }
        /// <summary>
        /// Keeps the whole [Program] section, so it also carries keys with no property here;
        /// GetDetails replaces this empty default.
        /// </summary>
        public Dictionary<string, string> dicDes { get; set; } = new Dictionary<string, string>();
    }
}
