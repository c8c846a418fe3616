// Stand-in for the maker's Common.Params library: the host's current language, Chinese by default.
namespace Common.Params
{
    public static class ConstValue
    {
        public static string CurLang { get; set; } = "zh-CN";
    }
}
