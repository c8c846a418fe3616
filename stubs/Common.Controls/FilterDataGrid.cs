// Stand-in for the maker's Common.Controls library: a plain DataGrid under the name the views use.
using System.Windows.Controls;

namespace Common.Controls
{
    public class FilterDataGrid : DataGrid
    {
    }
}
