/*
 * Parses program file ini text into case-insensitive dictionaries of sections and keys, and maps
 * them to entity values. ReadIni is the parser that both GetDetails and the ProgramFile
 * constructor call. GetLangResource picks a function's display name from the language in
 * ConstValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Common.Params;
using LangStrResource;
using ProgramInfo.Entity;

namespace ProgramInfo
{
    /// <summary>
    /// 程序文件 ini 的读取
    /// </summary>
    public static class DetailsOperation
    {
        /// <summary>
        /// 读取 [Program] 段中的程序详情
        /// </summary>
        public static DetailInfo GetDetails(ProgramFile programFile)
        {
            // A file without a [Program] section gives all-null fields and an empty dicDes; unlike
            // the ProgramFile constructor, nothing here catches the exception File.ReadAllLines
            // throws for a missing file.
            var program = ReadIni(programFile.FileIniPath).GetValueOrDefault("Program") ?? new Dictionary<string, string>();
            return new DetailInfo
            {
                ProgarmName = program.GetValueOrDefault("Name"),
                ProgarmVerStr = program.GetValueOrDefault("Version"),
                ProgarmTypeStr = program.GetValueOrDefault("Type"),
                ProgarmTypeName = program.GetValueOrDefault("TypeName"),
                ProgarmDescribe = program.GetValueOrDefault("Describe"),
                ProgarmTime = program.GetValueOrDefault("Time"),
                dicDes = program,
            };
        }

        /// <summary>
        /// 功能在当前语言下的名称，为空时取该 Byte、Bit 的语言资源，不返回 null
        /// </summary>
        public static string GetLangResource(Function func)
        {
            // Only the exact value "en" picks NameEn; every other language, including the default
            // "zh-CN", uses NameCN.
            string name = ConstValue.CurLang == "en" ? func.NameEn : func.NameCN;
            if (string.IsNullOrEmpty(name))
            {
                // The resource key joins Byte and Bit with an underscore, so Byte "0x0222" and Bit
                // 1 give "0x0222_1"; the text it is called on is empty.
                name = string.Empty.GetLangStrEx(func.Byte + "_" + func.Bit);
            }
            return name;
        }

        /// <summary>
        /// 读取 ini（UTF-8）：段名 -> (键 -> 值)；跳过空行和以 ";" 开头的行，键和值去除首尾空白
        /// </summary>
        internal static Dictionary<string, Dictionary<string, string>> ReadIni(string path)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> section = null;
            foreach (string rawLine in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    // A repeated header reopens the existing dictionary, so later keys add to or
                    // overwrite the earlier ones.
                    if (!sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        sections.Add(name, section);
                    }
                    continue;
                }
                int equals = line.IndexOf('=');
                // Lines before any header, lines without "=" and lines starting with "=" are
                // dropped; the value is everything after the first "=", so "A=b=c" stores "b=c"
                // under "A", and a repeated key keeps its last value.
                if (section != null && equals > 0)
                {
                    section[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return sections;
        }
    }
}
