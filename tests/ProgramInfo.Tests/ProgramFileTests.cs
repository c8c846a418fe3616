/*
 * Tests that ProgramFile and DetailsOperation read ini files as written, turn missing sections
 * into empty or null values, swallow errors from unreadable files, and pick function names by the
 * shared ConstValue.CurLang.
 */
using System.Linq;
using Common.Params;
using ProgramInfo.Entity;
using Xunit;

namespace ProgramInfo.Tests
{
    public class ProgramFileTests
    {
        [Fact]
        public void IniWithGroupsChipsAndFunctions_IsReadAsWritten()
        {
            // The comment and blank lines are skipped, and the spaces around "Name = Receiver "
            // are trimmed from both key and value.
            ProgramFile programFile = TestIni.Open("Receiver",
                "; program file", "",
                "[Program]", "Name = Receiver ", "Version=V4.2", "Type=Receiving card", "TypeName=A8s",
                "Describe=For ICN chips", "Time=2026-11-30", "MCUVersion=V1.3", "MCUNote=mcu",
                "FPGAVersion=V2.7", "FPGANote=fpga", "Remark=first",
                "[Chip]", "1=MBI5153", "2=ICN2153",
                "[FuncGroup2]", "NameCN=显示", "NameEn=Display",
                "[Function1]", "Byte=0x0222", "Bit=3", "NameCN=低灰", "NameEn=Low gray", "GroupId=2", "Enable=1",
                "[Function2]", "Byte=0x0223", "Bit=8", "NameCN=温度", "GroupId=2", "Enable=0");

            Assert.Equal("Receiver", programFile.FileName);
            Assert.Equal(new[] { "V1.3", "mcu", "V2.7", "fpga", "first" },
                new[] { programFile.MCUVersion, programFile.MCUNote, programFile.FPGAVersion, programFile.FPGANote, programFile.Remark });
            Assert.Equal(new[] { "MBI5153", "ICN2153" }, programFile.ChipSupports.Select(c => c.ChipName));

            FuncGroup group = Assert.Single(programFile.IniInfo.FuncGroups);
            Assert.Equal((2, "显示", "Display"), (group.GroupId, group.NameCN, group.NameEn));
            // FuncGroup2 gets GroupId 2 from its section name, and its Functions list stays empty
            // because loading does not attach functions to groups.
            Assert.Empty(group.Functions);

            // Function2 has no NameEn line, so its NameEn is null rather than empty.
            Assert.Equal(new[] { ("0x0222", (byte)3, "低灰", "Low gray", 2, true), ("0x0223", (byte)8, "温度", null, 2, false) },
                programFile.IniInfo.functions.Select(f => (f.Byte, f.Bit, f.NameCN, f.NameEn, f.GroupId, f.Enable)));

            DetailInfo detail = DetailsOperation.GetDetails(programFile);
            Assert.Equal(new[] { "Receiver", "V4.2", "Receiving card", "A8s", "For ICN chips", "2026-11-30" },
                new[] { detail.ProgarmName, detail.ProgarmVerStr, detail.ProgarmTypeStr, detail.ProgarmTypeName, detail.ProgarmDescribe, detail.ProgarmTime });
            // dicDes keeps all eleven [Program] keys, including the five MCU, FPGA and Remark keys
            // that GetDetails does not map.
            Assert.Equal(11, detail.dicDes.Count);
        }

        [Fact]
        public void IniWithoutFuncGroups_GivesNullGroups()
        {
            ProgramFile programFile = TestIni.Open("NoGroups",
                "[Program]", "Name=Plain",
                "[Function1]", "Byte=0x0222", "Bit=1", "NameCN=低灰", "Enable=1");

            // Without any FuncGroup section ReadNumbered gives null, while the missing [Chip]
            // section still gives an empty ChipSupports list.
            Assert.Null(programFile.IniInfo.FuncGroups);
            Assert.Single(programFile.IniInfo.functions);
            Assert.Empty(programFile.ChipSupports);
        }

        [Fact]
        public void MissingOrUnreadableIni_ThrowsNothingAndLeavesItUnread()
        {
            // A missing file throws inside the constructor's try block, so only FileIniPath and
            // FileName are set.
            ProgramFile missing = new ProgramFile(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Missing.ini"));
            Assert.Equal("Missing", missing.FileName);
            Assert.Null(missing.IniInfo);
            Assert.Null(missing.ChipSupports);

            // "Bit=first" makes Convert.ToByte throw a FormatException, which the constructor
            // swallows before IniInfo is assigned.
            ProgramFile unreadable = TestIni.Open("BadBit", "[Function1]", "Byte=0x0222", "Bit=first");
            Assert.Null(unreadable.IniInfo);
        }

        [Fact]
        public void GetLangResource_GivesTheCurrentLanguagesNameOrTheResourceText()
        {
            var function = new Function { Byte = "0x0222", Bit = 1, NameCN = "低灰", NameEn = "Low gray" };
            // No NameCN and an empty NameEn, so both languages fall back to the resource text for
            // key "0x02000222_2", which is empty.
            var placeholder = new Function { Byte = "0x02000222", Bit = 2, NameEn = "" };
            try
            {
                ConstValue.CurLang = "en";
                Assert.Equal("Low gray", DetailsOperation.GetLangResource(function));
                Assert.Equal(string.Empty, DetailsOperation.GetLangResource(placeholder));

                ConstValue.CurLang = "zh-CN";
                Assert.Equal("低灰", DetailsOperation.GetLangResource(function));
                Assert.Equal(string.Empty, DetailsOperation.GetLangResource(placeholder));
            }
            finally
            {
                // CurLang is static and shared by every test, so it is restored to the default
                // even when an assertion fails.
                ConstValue.CurLang = "zh-CN";
            }
        }
    }
}
