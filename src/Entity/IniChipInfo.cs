/*
 * Wraps one value of the [Chip] section; the keys there are ignored.
 */
namespace ProgramInfo.Entity
{
    /// <summary>
    /// 支持的芯片（[Chip]）
    /// </summary>
    public class IniChipInfo
    {
        public string ChipName { get; set; }
    }
}
