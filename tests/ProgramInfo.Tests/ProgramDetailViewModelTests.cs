/*
 * Tests the missing-function list of ProgramDetailViewModel against a small ini written to disk
 * through TestIni. The shared lines mix an enabled function, a disabled named one, a disabled name
 * starting with "_", a disabled empty name and an entry repeating an earlier Byte and Bit.
 */
using System.Linq;
using ProgramInfo.Entity;
using ProgramInfo.MVVM;
using Xunit;

namespace ProgramInfo.Tests
{
    public class ProgramDetailViewModelTests
    {
        private static readonly string[] FunctionsIni =
        {
            "[FuncGroup1]", "NameCN=显示",
            "[Function1]", "Byte=0x0222", "Bit=1", "NameCN=低灰", "GroupId=1", "Enable=1",
            "[Function2]", "Byte=0x0222", "Bit=2", "NameCN=校正", "GroupId=1", "Enable=0",
            "[Function3]", "Byte=0x0222", "Bit=3", "NameCN=_逐点", "GroupId=1", "Enable=0",
            "[Function4]", "Byte=0x0223", "Bit=8", "NameCN=", "GroupId=1", "Enable=0",
            "[Function5]", "Byte=0x0222", "Bit=1", "NameCN=重复", "GroupId=1", "Enable=0",
        };

        [Fact]
        public void IsLostFunctiontems_IsTrueOnlyForADisabledShownName()
        {
            IniInfo iniInfo = TestIni.Open("Lost", FunctionsIni).IniInfo;
            var viewModel = new ProgramDetailViewModel();

            // Function5 repeats Function1's Byte and Bit; the first entry, which is enabled, decides.
            Assert.Equal(new[] { false, true, false, false, false },
                iniInfo.functions.Select(f => viewModel.IsLostFunctiontems(f, iniInfo)));
            // Function4's empty NameCN falls back to an empty resource text, so only "校正" is
            // collected.
            Assert.Equal(new[] { "校正" }, viewModel.LoseFunctiontems);
        }

        [Fact]
        public void LostList_InRefreshOrder_HasTheTipFirstAndEachNameOnce()
        {
            IniInfo iniInfo = TestIni.Open("Lost", FunctionsIni).IniInfo;
            var viewModel = new ProgramDetailViewModel();

            // The bit grid asks first, then the tip is added, then the grouped view asks for its copies.
            iniInfo.functions.ForEach(f => viewModel.IsLostFunctiontems(f, iniInfo));
            viewModel.GetLostFunctionTips();
            // A fresh Function matching Function2 only by Byte and Bit still returns true, and
            // since "校正" is already listed it is not added again, so the heading stays first.
            Assert.True(viewModel.IsLostFunctiontems(new Function { Byte = "0x0222", Bit = 2, NameCN = "校正" }, iniInfo));

            Assert.Equal(new[] { "该程序缺失以下功能：", "校正" }, viewModel.LoseFunctiontems);
        }

        [Fact]
        public void NoLostFunction_LeavesTheListEmpty()
        {
            IniInfo iniInfo = TestIni.Open("NoneLost", "[Function1]", "Byte=0x0222", "Bit=1", "NameCN=低灰", "Enable=1").IniInfo;
            var viewModel = new ProgramDetailViewModel();

            iniInfo.functions.ForEach(f => viewModel.IsLostFunctiontems(f, iniInfo));
            viewModel.GetLostFunctionTips();

            // With every function enabled nothing is collected, so GetLostFunctionTips adds no
            // heading.
            Assert.Empty(viewModel.LoseFunctiontems);
        }
    }
}
