/*
 * Holds bindable detail values for a program file, each raising change notification through
 * ViewModelBase.Set, and builds the list of missing functions. IsLostFunctiontems collects names
 * one call at a time; GetLostFunctionTips then inserts a heading at index 0, so it must run after
 * collection, and each further call inserts another heading.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using LangStrResource;
using ProgramInfo.Entity;

namespace ProgramInfo.MVVM
{
    /// <summary>
    /// ProgramDetail 的视图模型
    /// </summary>
    public class ProgramDetailViewModel : ViewModelBase
    {
        private string _proName;
        public string ProName { get => _proName; set => Set(ref _proName, value); }

        private string _proVersion;
        public string ProVersion { get => _proVersion; set => Set(ref _proVersion, value); }

        private string _proType;
        public string ProType { get => _proType; set => Set(ref _proType, value); }

        private string _deviceType;
        public string DeviceType { get => _deviceType; set => Set(ref _deviceType, value); }

        private string _proDesc;
        public string ProDesc { get => _proDesc; set => Set(ref _proDesc, value); }

        private string _proTime;
        public string ProTime { get => _proTime; set => Set(ref _proTime, value); }

        private string _mcuVersion;
        public string MCUVersion { get => _mcuVersion; set => Set(ref _mcuVersion, value); }

        private string _mcuNote;
        public string MCUNote { get => _mcuNote; set => Set(ref _mcuNote, value); }

        private string _fpgaVersion;
        public string FPGAVersion { get => _fpgaVersion; set => Set(ref _fpgaVersion, value); }

        private string _fpgaNote;
        public string FPGANote { get => _fpgaNote; set => Set(ref _fpgaNote, value); }

        private string _remark;
        public string Remark { get => _remark; set => Set(ref _remark, value); }

        private ObservableCollection<IniChipInfo> _supportChips;
        public ObservableCollection<IniChipInfo> SupportChips { get => _supportChips; set => Set(ref _supportChips, value); }

        private double _chipHeight;
        public double ChipHeight { get => _chipHeight; set => Set(ref _chipHeight, value); }

        /// <summary>
        /// 缺失的功能
        /// </summary>
        public ObservableCollection<string> LoseFunctiontems { get; } = new ObservableCollection<string>();

        /// <summary>
        /// 功能是否缺失：ini 中同一 Byte、Bit 的第一项未启用，而其名称是显示的（非空且不以 "_" 开头）。
        /// 缺失功能的名称只加入 LoseFunctiontems 一次
        /// </summary>
        public bool IsLostFunctiontems(Function func, IniInfo iniInfo)
        {
            // iniInfo.functions must not be null, since FirstOrDefault throws on a null source;
            // Byte is compared as exact text, so "0x222" and "0x0222" differ.
            Function first = iniInfo.functions.FirstOrDefault(f => f.Byte == func.Byte && f.Bit == func.Bit);
            if (first == null || first.Enable)
            {
                return false;
            }
            string name = DetailsOperation.GetLangResource(first);
            // An empty name occurs when both the language's name and the resource text are empty.
            if (string.IsNullOrEmpty(name) || name.StartsWith("_"))
            {
                return false;
            }
            // The check is by name, so two different disabled functions with the same display name
            // are listed once, yet each call still returns true.
            if (!LoseFunctiontems.Contains(name))
            {
                LoseFunctiontems.Add(name);
            }
            return true;
        }

        /// <summary>
        /// 有缺失功能时，在列表首行加上提示
        /// </summary>
        public void GetLostFunctionTips()
        {
            if (LoseFunctiontems.Any())
            {
                LoseFunctiontems.Insert(0, "该程序缺失以下功能：".GetLangStrEx("ProgramInfo_LostFunctionTips"));
            }
        }
    }
}
