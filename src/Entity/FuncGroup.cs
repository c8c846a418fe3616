/*
 * Describes one function group read from a numbered FuncGroup section.
 */
using System.Collections.Generic;

namespace ProgramInfo.Entity
{
    /// <summary>
    /// 功能分组（[FuncGroupN]）
    /// </summary>
    public class FuncGroup
    {
        public int GroupId { get; set; }
        public string NameCN { get; set; }
        public string NameEn { get; set; }
        /// <summary>
        /// The ProgramFile constructor leaves this list empty.
        /// </summary>
        public List<Function> Functions { get; set; } = new List<Function>();
    }
}
