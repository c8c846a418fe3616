/*
 * Loads one program file's ini when constructed: ReadIni parses it once, [Program] and [Chip]
 * values are copied into properties, and ReadNumbered turns numbered Function and FuncGroup
 * sections into lists. Properties are assigned in order, so a failure part way keeps those already
 * set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ProgramInfo.Entity
{
    /// <summary>
    /// 一个程序文件，由其 ini 读取
    /// </summary>
    public class ProgramFile
    {
        public ProgramFile(string fileIniPath)
        {
            FileIniPath = fileIniPath;
            // Set before the try block, so it is known even for a missing file; "dir/Receiver.ini"
            // gives "Receiver".
            FileName = Path.GetFileNameWithoutExtension(fileIniPath);
            // 缺失或无法读取的 ini 不抛异常，未读到的属性保持未设置，由 RefreshFunctionDesc 隐藏页签
            try
            {
                var sections = DetailsOperation.ReadIni(fileIniPath);
                var program = sections.GetValueOrDefault("Program") ?? new Dictionary<string, string>();
                MCUVersion = program.GetValueOrDefault("MCUVersion");
                MCUNote = program.GetValueOrDefault("MCUNote");
                FPGAVersion = program.GetValueOrDefault("FPGAVersion");
                FPGANote = program.GetValueOrDefault("FPGANote");
                Remark = program.GetValueOrDefault("Remark");
                // With no [Chip] section this is an empty list, not null; it stays null only when
                // reading fails earlier.
                ChipSupports = (sections.GetValueOrDefault("Chip")?.Values ?? Enumerable.Empty<string>())
                    .Select(chip => new IniChipInfo { ChipName = chip }).ToList();
                // Function entries ignore their section number, a missing GroupId converts to 0
                // and Enable is true only for the exact text "1"; a group's GroupId is the number
                // in its section name, so [FuncGroup2] gives 2.
                IniInfo = new IniInfo
                {
                    functions = ReadNumbered(sections, "Function", (_, s) => new Function
                    {
                        Byte = s.GetValueOrDefault("Byte"),
                        Bit = Convert.ToByte(s.GetValueOrDefault("Bit")),
                        NameCN = s.GetValueOrDefault("NameCN"),
                        NameEn = s.GetValueOrDefault("NameEn"),
                        GroupId = Convert.ToInt32(s.GetValueOrDefault("GroupId")),
                        Enable = s.GetValueOrDefault("Enable") == "1",
                    }),
                    FuncGroups = ReadNumbered(sections, "FuncGroup", (id, s) => new FuncGroup
                    {
                        GroupId = id,
                        NameCN = s.GetValueOrDefault("NameCN"),
                        NameEn = s.GetValueOrDefault("NameEn"),
                    }),
                };
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public string FileIniPath { get; set; }
        public string FileName { get; set; }
        public string MCUVersion { get; set; }
        public string MCUNote { get; set; }
        public string FPGAVersion { get; set; }
        public string FPGANote { get; set; }
        public string Remark { get; set; }
        public List<IniChipInfo> ChipSupports { get; set; }
        public IniInfo IniInfo { get; set; }

        /// <summary>
        /// 名为 prefix 加序号的段（按文件中的顺序），没有这样的段时为 null
        /// </summary>
        private static List<T> ReadNumbered<T>(Dictionary<string, Dictionary<string, string>> sections, string prefix,
            Func<int, Dictionary<string, string>, T> read)
        {
            var items = new List<T>();
            foreach (var section in sections)
            {
                // The rest of the name must parse as an int, so [Function1] gives id 1 while
                // [Function] or [Functions] are skipped; int.TryParse also accepts a sign, so
                // [Function-1] gives -1.
                if (section.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                    && int.TryParse(section.Key.Substring(prefix.Length), out int id))
                {
                    items.Add(read(id, section.Value));
                }
            }
            // Items follow the enumeration order of the sections dictionary.
            return items.Count > 0 ? items : null;
        }
    }
}
