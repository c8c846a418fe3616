/*
 * Describes one function flag read from a numbered Function section.
 */
namespace ProgramInfo.Entity
{
    /// <summary>
    /// 程序文件中的一个功能（[FunctionN]）
    /// </summary>
    public class Function
    {
        public string Byte { get; set; }
        /// <summary>
        /// Parsed with Convert.ToByte, so a missing Bit gives 0 and a value outside 0 to 255
        /// throws.
        /// </summary>
        public byte Bit { get; set; }
        public string NameCN { get; set; }
        public string NameEn { get; set; }
        public int GroupId { get; set; }
        public bool Enable { get; set; }
    }
}
