/*
 * Groups the functions and function groups that ProgramFile reads from numbered sections.
 */
using System.Collections.Generic;

namespace ProgramInfo.Entity
{
    /// <summary>
    /// 程序文件的功能与分组，ini 中没有对应段时为 null
    /// </summary>
    public class IniInfo
    {
        public List<Function> functions { get; set; }
        public List<FuncGroup> FuncGroups { get; set; }
    }
}
